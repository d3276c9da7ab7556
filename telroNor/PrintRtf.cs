/*
 * Prints RTF text on a background thread. The constructor loads the text into a MyRichTextBox.
 * Print stores the copy count and starts a thread on DoJobPrint, which builds a PrintDocument,
 * sets copies, margins, resolution and the printer named by the "Imprimante" setting, then prints.
 * The page handler carries the next character to print in checkPrint from one page to the next,
 * and BeginPrint resets it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Printing;
using myControls;
using System.Drawing.Text;


namespace telroNor
{
    /// <summary>
    /// Imprime un rtf tiré des paramètres d'édition
    /// </summary>
    public class PrintRtf
    {
        public Thread mThreadPrint;
        private int checkPrint = 0;
        private MyRichTextBox _rtb = new MyRichTextBox();
        private short _nb_copies = 1;
         
        public PrintRtf(string Rtf)
        {
            _rtb.Rtf = Rtf;
        }

        public bool Print(short NbCopies = 1)
        {
            // With no text, no thread is started and false is returned.
            if (_rtb.Rtf == null || _rtb.Rtf == "") return false;
            _nb_copies = NbCopies;
            // True only means the thread started; print errors surface later as a message box
            // raised on that thread.
            mThreadPrint = new Thread(new ThreadStart(DoJobPrint));
            mThreadPrint.Name = "ThreadPrint";
            mThreadPrint.Start();
            return true;
        }

        public void DoJobPrint()
        {
            try
            {
                PrintDocument printDocument1 = new PrintDocument();
                printDocument1.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
                printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
                printDocument1.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);

                printDocument1.PrinterSettings.Copies = _nb_copies;

                printDocument1.DefaultPageSettings.Margins.Left = 1;
                printDocument1.DefaultPageSettings.Margins.Right = 1;

                PrinterResolution p = new PrinterResolution();
                p.Kind = PrinterResolutionKind.High;
                p.X = 720; p.Y = 720;
                printDocument1.DefaultPageSettings.PrinterResolution = p;

                AppConfiguration App = new AppConfiguration(false);
                printDocument1.PrinterSettings.PrinterName = App.GetAppSettings("Imprimante");

                printDocument1.Print();
                // PrintDocument.Print runs every page event before it returns, so disposing here
                // comes after the job.
                printDocument1.Dispose();
             
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur à l'impression : " + Error.GetFullErrorMessage(ex));
            }

        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Starting from character 0 lets the same instance be printed again.
            checkPrint = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The returned value is taken as the index of the next character, e.g. with TextLength
            // 5000 and a first page ending at 2300, another page is requested and starts at 2300.
            checkPrint = _rtb.Print(checkPrint, _rtb.TextLength, e);
            if (checkPrint < _rtb.TextLength)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
          
        }
        
    }
}
