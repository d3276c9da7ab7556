using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace myControls
{
    /// <summary>
    /// RichTextBox qui s'imprime page par page : Print dessine le texte de charFrom à charTo
    /// dans les marges de la page et rend l'index du premier caractère non imprimé.
    /// </summary>
    public class MyRichTextBox : RichTextBox
    {
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string text = Text;
            if (charTo > text.Length) charTo = text.Length;
            if (charFrom >= charTo) return charTo;
            string part = text.Substring(charFrom, charTo - charFrom);
            RectangleF zone = e.MarginBounds;
            int chars, lines;
            using (StringFormat fmt = new StringFormat(StringFormat.GenericTypographic))
            {
                fmt.Trimming = StringTrimming.Word;
                e.Graphics.MeasureString(part, Font, zone.Size, fmt, out chars, out lines);
                if (chars <= 0) chars = part.Length;
                e.Graphics.DrawString(part.Substring(0, chars), Font, Brushes.Black, zone, fmt);
            }
            return charFrom + chars;
        }
    }
}
