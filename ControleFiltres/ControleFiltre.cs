using System.Windows.Forms;

namespace ControleFiltres
{
    /// <summary>
    /// Ouvre l'éditeur des filtres de recherche client (frmCtlFiltres).
    /// </summary>
    public class ControleFiltre : UserControl
    {
        public void ShowFiltres()
        {
            using (frmCtlFiltres frm = new frmCtlFiltres())
            {
                frm.ShowDialog();
            }
        }
    }
}
