using System.Drawing;
using System.Windows.Forms;

namespace ControleWaitProcess
{
    /// <summary>
    /// Bandeau "traitement en cours" : posé sur le formulaire donné à Init(Form), ou dans sa propre
    /// petite fenêtre après Init() quand il n'y a pas de formulaire.
    /// </summary>
    public class ControleWaitProcess : UserControl
    {
        private Label lblMessage = new Label();
        private Form _frm_own = null;

        public ControleWaitProcess()
        {
            this.Visible = false;
            this.Size = new Size(420, 90);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = Color.LemonChiffon;
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Font = new Font("Arial", 12f, FontStyle.Bold);
            this.Controls.Add(lblMessage);
        }

        /// <summary>
        /// Sans formulaire : le bandeau s'affiche dans sa propre fenêtre
        /// </summary>
        public void Init()
        {
            if (this.Parent != null) this.Parent.Controls.Remove(this);
            _frm_own = new Form();
            _frm_own.FormBorderStyle = FormBorderStyle.None;
            _frm_own.StartPosition = FormStartPosition.CenterScreen;
            _frm_own.ShowInTaskbar = false;
            _frm_own.TopMost = true;
            _frm_own.ClientSize = this.Size;
            _frm_own.Controls.Add(this);
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Le bandeau se place sur le formulaire
        /// </summary>
        public void Init(Form Frm)
        {
            if (Frm == null) { Init(); return; }
            if (this.Parent != null) this.Parent.Controls.Remove(this);
            _frm_own = null;
            this.Dock = DockStyle.None;
            this.Visible = false;
            Frm.Controls.Add(this);
            // Le bandeau est partagé (mySession.ctlWait) : il quitte le formulaire fermé, qui le détruirait avec lui
            Frm.FormClosed += (s, e) => { if (this.Parent == Frm) Frm.Controls.Remove(this); };
        }

        public void ShowMe(string Message)
        {
            lblMessage.Text = Message;
            if (_frm_own != null)
            {
                this.Visible = true;
                _frm_own.Show();
                _frm_own.Refresh();
                return;
            }
            if (this.Parent == null) return;
            this.Left = (this.Parent.ClientSize.Width - this.Width) / 2;
            this.Top = (this.Parent.ClientSize.Height - this.Height) / 2;
            this.Visible = true;
            this.BringToFront();
            this.Refresh();
        }

        public void HideMe()
        {
            this.Visible = false;
            if (_frm_own != null) _frm_own.Hide();
        }
    }
}
