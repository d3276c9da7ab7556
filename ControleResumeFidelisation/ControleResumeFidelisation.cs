/*
 * Builds a text summary of a client's last loyalty credit and shows it in an information box
 * through a hidden ControleMessageBox. The text holds the name, the points credited and the new
 * total, then the balance. Any exception is passed to mySession.Error instead of reaching the
 * caller.
 */
using System;
using System.Windows.Forms;
using BeltaRo;

namespace ControleResumeFidelisation
{
    /// <summary>
    /// Controle invisible qui affiche le résumé de la dernière fidélisation d'un client
    /// (points crédités, nouveau total de points et solde).
    /// </summary>
    public class ControleResumeFidelisation : UserControl
    {
        private ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();

        public ControleResumeFidelisation()
        {
            this.Name = "ControleResumeFidelisation";
        }

        public void ShowResumeFidelisation(Client client)
        {
            try
            {
                // A null client or a client with no Fidelite shows nothing.
                if (client == null || client.Fidelite == null) return;
                Fidelite.LastFidStruct last = client.Fidelite.LastFid;
                string texte = client.Prenom + " " + client.Nom + Environment.NewLine + Environment.NewLine;
                // The total adds the credit to the prior points, so 40 points plus 10 gives "Total
                // des points : 50".
                if (last == null || last.tmpPointsAAjouter == 0)
                    texte += "Aucun point crédité.";
                else
                    texte += "Points crédités : " + last.tmpPointsAAjouter.ToString() + Environment.NewLine
                        + "Total des points : " + (last.tmpPoints + last.tmpPointsAAjouter).ToString();
                // When Fidelite.IsPassage is set, the balance is read from solde_entree_cli;
                // otherwise it is read from solde_cli.
                texte += Environment.NewLine + "Solde : " + client.RowCli[client.Fidelite.IsPassage ? "solde_entree_cli" : "solde_cli"].ToString();
                ctlMessageBox.ShowMessage(texte, "FIDELISATION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("ShowResumeFidelisation", ex, true);
            }
        }
    }
}
