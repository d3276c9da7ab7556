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
            // En saisie rapide, la caisse (016) lit dans Tag le montant de la dépense enregistrée
            Control txtMontantDep = Controls.Find("txtMontantDep", true)[0];
            FormClosed += delegate
            {
                double montant;
                if (Tag is Names.RecordState && BeltaRo.mySession.Conf.DoitFideliserRapide && double.TryParse(txtMontantDep.Text, out montant))
                    Tag = montant;
            };
        }
    }
}
