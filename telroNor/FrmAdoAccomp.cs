/*
 * Builds an adolescent check window in code and hands it to csCommonAdoAccomp, together with a
 * csAdoAccomp of type Adolescent. Every button, picture and form event is routed to that helper.
 * Tag starts as false and changes only through CloseWindow: false on refusal, the save result on
 * validation. The form passes itself to the helper, and to DisplayRecord on Load, so the named and
 * column-tagged controls must exist by then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Contrôle d'un adolescent : sa fiche, ses scans d'identité et de signature
    /// (csCommonAdoAccomp). Rend Tag = true s'il est validé (scans exigés présents et
    /// enregistrés), false sinon.
    /// </summary>
    public class FrmAdoAccomp : Form
    {
        /// <summary>
        /// The single helper shared by every handler below. It is created only after all controls
        /// exist and is disposed on FormClosed.
        /// </summary>
        private csCommonAdoAccomp _common;

        public FrmAdoAccomp(Client client, User user)
        {
            Text = "Contrôle adolescent";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(620, 400);
            // This is the default result, left in place when no button sets another one.
            Tag = false;

            PictureBox picPhoto = NewPicture("picPhoto", 10, 10, 150, 180);
            Controls.Add(picPhoto);
            Panel panelResumeClient = NewPanel("panelResumeClient", 170, 10, 430, 300);
            Controls.Add(panelResumeClient);
            // Each label carries the column it stands for in Tag. Rows are 25 px apart and labels
            // are 22 px high, which leaves a 3 px gap.
            panelResumeClient.Controls.Add(NewLabel("lblNom", "nom_cli", 0, 0));
            panelResumeClient.Controls.Add(NewLabel("lblPreNom", "prenom_cli", 0, 25));
            Panel pnlAdresse = NewPanel("pnlAdresse", 0, 55, 430, 75);
            panelResumeClient.Controls.Add(pnlAdresse);
            pnlAdresse.Controls.Add(NewLabel("lblAdresse", "adresse_cli", 0, 0));
            pnlAdresse.Controls.Add(NewLabel("lblCodePostal", "cp_cli", 0, 25));
            pnlAdresse.Controls.Add(NewLabel("lblVille", "ville_cli", 0, 50));
            Panel pnlInfos = NewPanel("pnlInfos", 0, 135, 430, 50);
            panelResumeClient.Controls.Add(pnlInfos);
            pnlInfos.Controls.Add(NewLabel("lblNaissance", "naissance_cli", 0, 0));
            pnlInfos.Controls.Add(NewLabel("lblAge", "age_cli", 0, 25));
            Panel pnlId = NewPanel("pnlId", 0, 190, 430, 110);
            panelResumeClient.Controls.Add(pnlId);
            // The two scans sit side by side: 215 + 210 = 425 px, which fits inside the 430 px
            // panel.
            PictureBox picAdoId = NewPicture("picAdoId", 0, 0, 210, 105);
            PictureBox picAdoSign = NewPicture("picAdoSign", 215, 0, 210, 105);
            pnlId.Controls.Add(picAdoId);
            pnlId.Controls.Add(picAdoSign);

            Button btRefuser = new Button();
            btRefuser.Text = "Refuser";
            btRefuser.SetBounds(400, 320, 90, 30);
            Button btValider = new Button();
            btValider.Text = "Valider";
            btValider.SetBounds(500, 320, 90, 30);
            Controls.Add(btRefuser);
            Controls.Add(btValider);

            _common = new csCommonAdoAccomp(new csAdoAccomp(client, csAdoAccomp.TypeAdoAccomp.Adolescent), this);
            _common.User = user;
            // A double-click first tries to attach a scan. Only when that returns false and an
            // image is already shown does it open the image in a viewer.
            picAdoId.DoubleClick += delegate { if (!_common.AddPictureToClient(picAdoId, csAdoAccomp.TypeImage.Identity) && picAdoId.Image != null) _common.ShowImageInWindow(picAdoId.Image); };
            picAdoSign.DoubleClick += delegate { if (!_common.AddPictureToClient(picAdoSign, csAdoAccomp.TypeImage.Sign) && picAdoSign.Image != null) _common.ShowImageInWindow(picAdoSign.Image); };
            btRefuser.Click += delegate { _common.CloseWindow(false); };
            btValider.Click += delegate
            {
                // Validation stops here unless the scans pass the check. Otherwise the save result
                // becomes the window's result.
                if (!_common.CheckValide(true)) return;
                _common.CloseWindow(_common.SaveScanIdsRecord());
            };
            // The display waits for Load so that the whole control tree is built and named first.
            Load += delegate { _common.DisplayRecord(this); };
            FormClosed += delegate { _common.Dispose(true); };
        }

        private static Label NewLabel(string Name, string Colonne, int X, int Y)
        {
            Label lbl = new Label();
            lbl.Name = Name;
            lbl.Tag = Colonne;
            lbl.SetBounds(X, Y, 420, 22);
            return lbl;
        }

        private static Panel NewPanel(string Name, int X, int Y, int W, int H)
        {
            Panel pnl = new Panel();
            pnl.Name = Name;
            pnl.SetBounds(X, Y, W, H);
            return pnl;
        }

        private static PictureBox NewPicture(string Name, int X, int Y, int W, int H)
        {
            PictureBox pic = new PictureBox();
            pic.Name = Name;
            pic.SetBounds(X, Y, W, H);
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            pic.BorderStyle = BorderStyle.FixedSingle;
            return pic;
        }
    }
}
