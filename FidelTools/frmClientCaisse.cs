using System.Windows.Forms;

namespace FidelTools
{
    /// <summary>
    /// Fiche client ouverte depuis la caisse : la fiche client FicheClient.frmFicheClient,
    /// en mode fidélisation.
    /// </summary>
    public class frmClientCaisse : FicheClient.frmFicheClient
    {
        public void InitLoad(Form FrmOrg)
        {
            InitLoad();
        }

        public void InitRecord(BeltaRo.Client client)
        {
            InitRecord(global::ControleFicheClient.FromForm.Fidelisation, client);
        }

        public void InitRecord(telroNor.Client client)
        {
            InitRecord(new BeltaRo.Client(client.Code, true));
        }
    }
}
