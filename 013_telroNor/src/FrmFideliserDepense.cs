using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Saisie rapide d'une dépense : la fenêtre de fidélisation FrmFideliser.
    /// </summary>
    public class FrmFideliserDepense : FrmFideliser
    {
        public FrmFideliserDepense(Client client, User user, Form frmOrg = null) : base(client, user, frmOrg)
        {
        }
    }
}
