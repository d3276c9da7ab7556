/*
 * Prints a single image on the printer named by csConfiguration.Imprimante_gen. The constructor
 * sets up one PrintDocument and its page handler. PrintImage stores the image, and Print raises
 * the handler, which draws it. The ShowMessage choice only governs the empty-image warning, while
 * print errors are always shown.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;

namespace telroNor
{
    class csPrint
    {
        public enum ShowMessage { True, False}

        private Image _image = null;
        private bool _show_message = false;
        private csConfiguration _conf = new csConfiguration();
        private PrintDocument pd = new PrintDocument();

        public csPrint(ShowMessage showMessage = ShowMessage.False)
        {
            _show_message = (showMessage == ShowMessage.True) ? true : false;
            pd.PrinterSettings = new PrinterSettings();
            pd.PrinterSettings.PrinterName = _conf.Imprimante_gen;

            pd.PrintPage += new PrintPageEventHandler(pd_PrintImage);
        }

        public bool PrintImage(Image image)
        {
            try
            {
                // A null or zero-sized image is refused before any print job starts.
                if (image == null || image.Width == 0 || image.Height == 0)
                {
                    if (_show_message) { MessageBox.Show("Aucune image à imprimer !", "Attention"); }
                    return false;
                }

                _image = image;
                pd.Print();

                return true;
              
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur à l'impression : " + Environment.NewLine + Error.GetFullErrorMessage(ex));
                return false;
            }
        }
   
        void pd_PrintImage(object sender, PrintPageEventArgs e)
        {
            // Drawn once at the page origin at its own size, and HasMorePages is never set, so
            // each job is one page.
            e.Graphics.DrawImage(_image, new Point(0, 0));
        }   
    }
}
