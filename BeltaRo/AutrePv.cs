/*
 * Plain data holder: an integer id, a designation and a cheque-acceptance flag.
 */
namespace BeltaRo
{
    public class AutrePv
    {
        public int IdEtab;
        public string DesignationEtab;
        public bool AcceptCheque;
    }
}
