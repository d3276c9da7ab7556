using System.Text;
using System.Threading;

namespace telroNor
{
    /// <summary>
    /// Pour imprimer avec une imprimante EPSON Raw ou imprimante wincor
    /// </summary>
    public class RawPrinter
    {
        /// <summary>
        /// Each method sends one escape sequence as a string straight to the named printer,
        /// bypassing the print driver.
        /// </summary>
        private string _printer_name;

        public RawPrinter(string PrinterName)
        {
            _printer_name = PrinterName;
        }

        /// <summary>
        /// Mets l'imprimante en mode veille
        /// </summary>
        public void Sleep()
        {
            StringBuilder szCommand = new StringBuilder();
            szCommand.Append(((char)(27)));
            szCommand.Append((char)('='));
            szCommand.Append((char)(0));
            RawPrinterHelper.SendStringToPrinter(_printer_name, szCommand.ToString());
        }

        /// <summary>
        /// Reset l'imprimante
        /// </summary>
        public void ResetPrinter()
        {
            StringBuilder szCommand = new StringBuilder();
            szCommand.Append(((char)(27)));
            szCommand.Append((char)('@'));
            RawPrinterHelper.SendStringToPrinter(_printer_name, szCommand.ToString());
            // Wait 50 ms so the printer finishes resetting before any following command arrives.
            Thread.Sleep(50);
        }

        /// <summary>
        /// Permet de contrôller la mise en page en passant un nombre de lignes à sauter
        /// </summary>
        /// <param name="lines"></param>
        public void LineFeed(byte lines)
        {
            StringBuilder szCommand = new StringBuilder();
            szCommand.Append(((char)(27)));
            szCommand.Append((char)('d'));
            // ESC d n: the line count goes out as a single byte, so 0–255 lines.
            szCommand.Append((char)(lines));
            RawPrinterHelper.SendStringToPrinter(_printer_name, szCommand.ToString());
        }

        /// <summary>
        /// Permet d'élargir le code barre (en général sur les tickets de la roue de 
        /// la fortune)
        /// </summary>
        /// <param name="large"></param>
        public void SetLargeBarcode(bool large)
        {

            // GS w n sets the barcode module width: 3 when large, 2 otherwise.
            StringBuilder szCommand = new StringBuilder();
            // GS w 
            szCommand.Append((char)(29));
            szCommand.Append('w');
            if (large)
                szCommand.Append((char)(3));
            else
                szCommand.Append((char)(2));
            RawPrinterHelper.SendStringToPrinter(_printer_name, szCommand.ToString());
        }


        public void PrintBarcode(BarcodeType type, string data)
        {
            StringBuilder szCommand = new StringBuilder();
            // Write Barcode
            szCommand.Append((char)29);
            szCommand.Append((char)'k');
            szCommand.Append((char)2);
            foreach (char chr in data.ToCharArray())
                szCommand.Append(chr);

            // The NUL terminator ends the barcode data, so the data itself must not contain a NUL
            // character.
            szCommand.Append((char)0);
            RawPrinterHelper.SendStringToPrinter(_printer_name, szCommand.ToString());
        }
    }
}
