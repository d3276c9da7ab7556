using System.Windows.Forms;
using BeltaRo;

namespace ControleHistoriques
{
    /// <summary>
    /// Affiche l'historique du client (FidelTools.FrmHistoriqueClient) au-dessus de la fiche client
    /// ouverte, dont les médias sont rafraîchis après une suppression.
    /// </summary>
    public class ControleHistoriques : UserControl
    {
        public void ShowHistoriques(Client client)
        {
            FicheClient.frmFicheClient frmFiche = null;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is FicheClient.frmFicheClient && frm.Visible)
                    frmFiche = (FicheClient.frmFicheClient)frm;
            }
            using (FidelTools.FrmHistoriqueClient frmHisto = new FidelTools.FrmHistoriqueClient(client, frmFiche))
            {
                frmHisto.ShowDialog();
            }
        }
    }
}
