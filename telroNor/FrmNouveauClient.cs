using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Fiche d'un client telroNor : la fiche client de la caisse, dont la liste des médias est
    /// celle de telroNor (controleMedias1).
    /// </summary>
    public class FrmNouveauClient : FidelTools.frmClientCaisse
    {
        public ControleMedias controleMedias1 = new ControleMedias();

        public FrmNouveauClient(Client client, bool FromScan, User user)
        {
            InitLoad(null);
            InitRecord(client);
            controleMedias1.Dock = DockStyle.Fill;
            ctlMedias.Parent.Controls.Add(controleMedias1);
            ctlMedias.Visible = false;
            controleMedias1.InitControle(client.Code.ToString(), TypeHis.Tous);
        }
    }
}
