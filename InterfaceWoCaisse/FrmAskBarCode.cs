/*
 * Lets the user pick one loyalty entry from mySession.AllFidelites and exposes it in Fidel. On
 * load, InitLoad closes at once with the only entry when there is exactly one; otherwise it adds
 * one button per entry into pnlFidel, each carrying its entry in Tag. Clicking any of them goes
 * through Valide, which stores that entry and closes with OK, while btQuit closes with No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace InterfaceWoCaisse
{
    public partial class FrmAskBarCode : Form
    {
        public OneFidelite Fidel = null;
        public FrmAskBarCode()
        {
            InitializeComponent();
            // Starts short, showing only the header; InitLoad grows the form to fit the buttons.
            this.Size = new System.Drawing.Size(264, 85);            
        }
        public void InitLoad()
        {
            if (mySession.AllFidelites.Count == 1)
            {
                Fidel = mySession.AllFidelites[0];
                this.Close();
            }
            else
            {
                if (mySession.Conf.ForceFidelisation)
                {
                }
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.ControlBox = false;
                int x = 0;
                // The first button goes 10 pixels below the header label.
                int y = lblFidel.Top + lblFidel.Height + 10;
                Button bb = new Button();
                
                foreach (OneFidelite f in mySession.AllFidelites)
                {
                    bb = new Button();
                    this.pnlFidel.Controls.Add(bb);
                    bb.Click += new EventHandler(btValid_Click);
                    bb.Name = "bt_" + x.ToString();
                    bb.Text = f.TypeFidel;
                    bb.BackColor = Color.DarkSlateGray;
                    bb.ForeColor = Color.White;
                    bb.Font = new System.Drawing.Font("Arial", 10,FontStyle.Bold);
                    bb.Left = 10;
                    bb.Width = bb.Parent.Width-20;
                    bb.Height =40;
                    bb.Top = y;
                    bb.Tag = f;
                    y = y + bb.Height + 10;
                    x++;
                }
                this.pnlFidel.Height = bb.Top + bb.Height + 10;
                // With two entries, buttons sit at y 41 and 91, so the panel is 141 high and the
                // form 2+141+65+55 = 263.
                this.Height = pnlFidel.Top + pnlFidel.Height + btQuit.Height + 55;
            }
        }
        void Valide(object sender)
        {
            // The sender's Tag holds the entry placed there by InitLoad.
            Fidel = (OneFidelite)((Button)sender).Tag;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmAskBarCode_Load(object sender, EventArgs e)
        {
            InitLoad();
        }

        private void btValid_Click(object sender, EventArgs e)
        {
            Valide(sender);
            
        }

        private void btQuit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
