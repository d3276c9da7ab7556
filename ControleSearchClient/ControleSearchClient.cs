using System.Data;
using System.Windows.Forms;
using BeltaRo;

namespace ControleSearchClient
{
    /// <summary>
    /// Origine de la recherche client
    /// </summary>
    public enum SearchClientFrom { Manager, ControleFidelisation, Radical }

    /// <summary>
    /// Ouvre la liste des clients (FrmListeClients) et rend le client choisi.
    /// </summary>
    public class ControleSearchClient : UserControl
    {
        public Client SearchClient(string radical, SearchClientFrom searchFrom, DataTable dtSource = null)
        {
            using (FrmListeClients frm = new FrmListeClients(radical, searchFrom, dtSource))
            {
                frm.ShowDialog();
                return frm.MyClient;
            }
        }
    }
}
