// Stand-in for the raw (winspool) printer spool used by 013 RawPrinter (ESC/POS tickets): a raw
// spool does not exist here, so every string sent to a printer is appended, as bytes, to
// <WO_RAWPRINTER_DIR or the temp folder>/rawprinter_<printer name>.prn.
using System;
using System.IO;
using System.Text;

namespace telroNor
{
    public enum BarcodeType
    {
        UPC_A = 0,
        UPC_E = 1,
        EAN13 = 2,
        EAN8 = 3,
        CODE39 = 4,
        ITF = 5,
        CODABAR = 6
    }

    public static class RawPrinterHelper
    {
        public static string SpoolFile(string szPrinterName)
        {
            string dir = Environment.GetEnvironmentVariable("WO_RAWPRINTER_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Path.GetTempPath();
            foreach (char c in Path.GetInvalidFileNameChars()) szPrinterName = szPrinterName.Replace(c, '_');
            return Path.Combine(dir, "rawprinter_" + szPrinterName + ".prn");
        }

        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            try
            {
                byte[] bytes = Encoding.GetEncoding(28591).GetBytes(szString);
                using (FileStream fs = new FileStream(SpoolFile(szPrinterName ?? ""), FileMode.Append, FileAccess.Write))
                    fs.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
