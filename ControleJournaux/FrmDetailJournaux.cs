using System;
using System.Windows.Forms;

namespace ControleJournaux
{
    /// <summary>
    /// Détail d'une ligne de journal : chaque colonne de la ligne avec sa valeur.
    /// </summary>
    public partial class FrmDetailJournaux : Form
    {
        public FrmDetailJournaux(string tag, DataGridViewRow row)
        {
            InitializeComponent();
            this.Text = "Détail du journal " + tag;
            foreach (DataGridViewCell cell in row.Cells)
            {
                txtDetail.AppendText(cell.OwningColumn.HeaderText + " : " + Convert.ToString(cell.Value) + Environment.NewLine);
            }
            txtDetail.Select(0, 0);
        }

        private void btFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
