using System.Windows.Forms;

namespace ControleMessageBox
{
    /// <summary>
    /// Boîte de message de l'application, posée sur les formulaires : ShowMessage ouvre la question
    /// en modal sur le formulaire hôte et retourne la réponse.
    /// </summary>
    public class ControleMessageBox : UserControl
    {
        public ControleMessageBox()
        {
            this.Visible = false;
        }

        public DialogResult ShowMessage(string Message, string Titre, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            Form owner = this.FindForm();
            if (owner != null && owner.Visible)
                return MessageBox.Show(owner, Message, Titre, Buttons, Icon);
            return MessageBox.Show(Message, Titre, Buttons, Icon);
        }
    }
}
