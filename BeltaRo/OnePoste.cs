/*
 * Holds the name of one workstation, one entry per distinct Poste value that
 * mySession.InitAllPostes reads from parametres_communs.
 */
namespace BeltaRo
{
    public class OnePoste
    {
        public string PosteName;

        public OnePoste(string Poste)
        {
            PosteName = Poste;
        }
    }
}
