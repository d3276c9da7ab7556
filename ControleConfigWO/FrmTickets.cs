/*
 * Edits a ticket's text as RTF. The caller sets Rtf, shows the form, and reads Rtf back when Tag
 * is "OK". The merge-field window opens modeless, so fields can be dragged from it into the
 * editor, and each drop inserts the text at the caret.
 */
using System;
using System.Windows.Forms;
using TypeTicket = BeltaRo.Fidelite.TypeTicket;

namespace ControleConfigWO
{
    /// <summary>
    /// Editeur RTF du texte d'un ticket (cadeau de passage ou de dépense, chèque, bon CNIL).
    /// Les champs de fusion se glissent depuis FrmChampFusion. Tag = "OK" quand le texte est validé.
    /// </summary>
    public partial class FrmTickets : Form
    {
        /// <summary>
        /// Reads and writes the rich text box directly, so no separate copy of the text is kept.
        /// </summary>
        public string Rtf
        {
            get { return rtbTicket.Rtf; }
            set { rtbTicket.Rtf = value; }
        }

        public FrmTickets(TypeTicket tpTicket)
        {
            InitializeComponent();
            // A ticket type with no case here keeps the title set by InitializeComponent.
            switch (tpTicket)
            {
                case TypeTicket.Passage: this.Text = "Ticket cadeau (passage)"; break;
                case TypeTicket.Depense: this.Text = "Ticket cadeau (dépense)"; break;
                case TypeTicket.Cheque: this.Text = "Chèque cadeau"; break;
                case TypeTicket.Cnil: this.Text = "Bon CNIL"; break;
            }
        }

        private void btChampsFusion_Click(object sender, EventArgs e)
        {
            FrmChampFusion frm = new FrmChampFusion();
            frm.Show(this);
        }

        private void rtbTicket_DragEnter(object sender, DragEventArgs e)
        {
            // Only plain-text drags are accepted, so other data shows the no-drop cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void rtbTicket_DragDrop(object sender, DragEventArgs e)
        {
            rtbTicket.SelectedText = e.Data.GetData(DataFormats.Text).ToString();
        }

        private void btValider_Click(object sender, EventArgs e)
        {
            this.Tag = "OK";
            this.Close();
        }

        private void btAnnuler_Click(object sender, EventArgs e)
        {
            // Tag is not set here, so the caller never sees "OK" after a cancel.
            this.Close();
        }
    }
}
