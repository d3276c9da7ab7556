/*
 * Shows one scanned image zoomed to fill the window, with Annuler and Valider buttons that set Tag
 * to null or "OK" and close. The path constructor loads the file and reuses the image constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Affiche un document scanné (fichier ou image). "Valider" rend Tag = "OK".
    /// </summary>
    public class FrmScanAdoShowImage : Form
    {
        private PictureBox picScan = new PictureBox();

        public FrmScanAdoShowImage(string Path) : this(Image.FromFile(Path))
        {
        }

        public FrmScanAdoShowImage(Image image)
        {
            Text = "Document scanné";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(640, 520);
            picScan.Dock = DockStyle.Fill;
            picScan.SizeMode = PictureBoxSizeMode.Zoom;
            picScan.Image = image;
            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Bottom;
            pnl.Height = 40;
            pnl.FlowDirection = FlowDirection.RightToLeft;
            Button btAnnuler = new Button();
            btAnnuler.Text = "Annuler";
            // Closing with the window's own close box leaves Tag untouched, so only Valider yields
            // "OK".
            btAnnuler.Click += delegate { Tag = null; Close(); };
            Button btValider = new Button();
            btValider.Text = "Valider";
            btValider.Click += delegate { Tag = "OK"; Close(); };
            pnl.Controls.Add(btAnnuler);
            pnl.Controls.Add(btValider);
            // The fill picture is added before the bottom panel, so the panel docks first and the
            // picture keeps the area above it.
            Controls.Add(picScan);
            Controls.Add(pnl);
        }
    }
}
