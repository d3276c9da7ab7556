using System;
using System.IO;
using System.Windows.Forms;

namespace BeltaRo
{
    public class MessageToWo
    {
        #region Variables

        public RichTextBox Rtf;

        public string Path { get; set; }

        /// <summary>
        /// Titre inséré au début de la rtf box
        /// </summary>
        public string Titre = "";

        public string _sep_titre = "@@\\\\\\///"; 

        #endregion

        #region Constructeur

        public MessageToWo() { }

        public MessageToWo(RichTextBox Rtf)
        {
            this.Rtf = Rtf;
        } 
 
        #endregion

        #region Méthodes

        /// <summary>
        /// Sauvegarde au format rtf
        /// </summary>
        /// <param name="Path">fichier cible</param>
        /// <returns>True = ok, False = KO</returns>
        public bool SaveFile(string Path)
        {
            // An empty title saves nothing and returns false, because OpenFile needs a title
            // before the separator.
            if (Titre == "")
                return false;

            MemoryStream oMemoryStream = new MemoryStream();

            //Insertion du titre au début gauche
            Rtf.Select(0, 0);
            // This replaces the clipboard contents so that Paste can put the title and separator
            // at position 0.
            Clipboard.SetText(Titre + _sep_titre);
            Rtf.Paste();

            // The title is removed from the start of the box after saving, so the box shows only
            // the message.
            Rtf.SaveFile(oMemoryStream, RichTextBoxStreamType.RichText);
            Rtf.Select(0, (Titre + _sep_titre).Length);
            Rtf.SelectedText = "";

            File.WriteAllBytes(Path, oMemoryStream.ToArray());

            return true;
        }

        /// <summary>
        /// Ouverture d'un fichier au format rtf contenant un titre
        /// </summary>
        /// <param name="Path">fichier cible</param>
        public void OpenFile(string Path)
        { 
            Rtf.LoadFile(Path, RichTextBoxStreamType.RichText);

            //Récupération du titre
            int pos = Rtf.Text.IndexOf(_sep_titre);
            // Files without the separator, including those saved by other tools, are rejected.
            if (pos < 0)
                throw new Exception("OpenFile : Erreur dans le titre");

            // The title is the text before the first separator, so a title containing the
            // separator is cut short.
            Titre = Rtf.Text.Substring(0, pos);

            //Suppression du titre dans le rtf
            Rtf.Select(0, 0);
            // Example: title "Abc" gives pos 3, and with the 8-character separator 11 characters
            // are selected and removed.
            Rtf.SelectionLength = pos + _sep_titre.Length;
            Rtf.SelectedText = "";
        }

        #endregion
    }
}
