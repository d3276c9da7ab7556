using System;
using System.Windows.Forms;
using BeltaRo;

namespace ControleFicheClient
{
    /// <summary>
    /// Origine de l'ouverture de la fiche client
    /// </summary>
    public enum FromForm { Saisie, Fidelisation, ControleFidelisation }

    /// <summary>
    /// Controle invisible qui ouvre la fiche client (frmFicheClient) sur un client.
    /// </summary>
    public class ControleFicheClient : UserControl
    {
        // La fiche se cache au lieu de se fermer : elle est réutilisée tant qu'elle n'est pas détruite.
        private FicheClient.frmFicheClient _frm_fiche;

        public ControleFicheClient()
        {
            this.Name = "ControleFicheClient";
        }

        /// <summary>
        /// Affiche la fiche du client (nouvelle fiche si client est null)
        /// </summary>
        public void ShowFicheClient(Client client, FromForm fromForm)
        {
            try
            {
                if (_frm_fiche == null || _frm_fiche.IsDisposed)
                {
                    _frm_fiche = new FicheClient.frmFicheClient();
                    _frm_fiche.InitLoad();
                }
                _frm_fiche.InitRecord(fromForm, client);
                _frm_fiche.ShowDialog();
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("ControleFicheClient.ShowFicheClient", ex, true);
            }
        }
    }
}
