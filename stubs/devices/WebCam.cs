// Stand-in for the webcam (WebCamera.WebCam, used by 011 and 013 FrmWebcam): there is no camera
// here, so OpenConnection draws a generated picture (coloured background, date and time) into the
// Container control, and Capture hands back a fresh picture of the same kind.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebCamera
{
    public class WebCam
    {
        public Control Container;
        private bool _open = false;

        public void OpenConnection()
        {
            _open = true;
            Show(Capture());
        }

        public Image Capture()
        {
            if (!_open) throw new InvalidOperationException("Webcam non connectée");
            int w = Container != null && Container.Width > 0 ? Container.Width : 320;
            int h = Container != null && Container.Height > 0 ? Container.Height : 240;
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(255, 70, 110, 160));
                g.FillEllipse(Brushes.Bisque, w / 3, h / 6, w / 3, h / 2);
                g.DrawString("WebCam " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), SystemFonts.DefaultFont, Brushes.White, 4, h - 20);
            }
            return bmp;
        }

        public void CloseConnection()
        {
            _open = false;
        }

        private void Show(Image img)
        {
            if (Container is PictureBox) ((PictureBox)Container).Image = img;
            else if (Container != null) Container.BackgroundImage = img;
        }
    }
}
