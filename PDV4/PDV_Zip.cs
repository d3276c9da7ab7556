/*
 * Wraps one DotNetZip archive in P_ZipFile to create, edit, save and extract zip files. PDV_Open
 * starts an empty archive or loads an existing one, closing any archive already held first, and
 * hooks ZipError so archive errors appear in a message box. The add, remove and setting methods
 * return silently while no archive is open, whereas PDV_Save, PDV_Close and the extract methods
 * need an open archive. PDV_Close unhooks the handler, disposes the archive and clears P_ZipFile,
 * which puts the object back in its closed state.
 */
using System;
using Ionic.Zip;
using Ionic.Zlib;
using System.Windows;

namespace PDV4
{
    class PDV_Zip : PDV_NonVisual
    {
        public PDV_Zip()
            : base()
        {
            P_ZipFile = null;
        }

        public ZipFile P_ZipFile { get; set; }

        /// <summary>
        /// With no archive open, every property reads as an empty string, even names the base class
        /// would answer; only compressionlevel is handled here, and case is ignored.
        /// </summary>
        public override string PDV_GetProperty(string sName)
        {
            if (P_ZipFile == null) return "";
            string sProperty = sName.ToLower();
            switch (sProperty)
            {
                case "compressionlevel": return P_ZipFile.CompressionLevel.ToString(); 
                default: return base.PDV_GetProperty(sName);
            }
        }

        /// <summary>
        /// Names other than password and compressionlevel are ignored instead of being passed to
        /// the base class, and nothing is set while no archive is open.
        /// </summary>
        public override void PDV_SetProperty(string sName, string sValue)
        {
            if (P_ZipFile == null) return;
            string sProperty = sName.ToLower();
            switch (sProperty)
            {

                case "password": P_ZipFile.Password = sValue; break;
                case "compressionlevel": P_ZipFile.CompressionLevel = PTBConverter.StringToCompressionLevel(sValue); break;
            }
        }

        public void PDV_Open()
        {
            if (P_ZipFile != null) PDV_Close();
            P_ZipFile = new ZipFile();
            P_ZipFile.ZipError += new EventHandler<ZipErrorEventArgs>(P_ZipFile_ZipError);
        }

        public void PDV_Open(string fileName)
        {
            if (P_ZipFile != null) PDV_Close();
            P_ZipFile = new ZipFile(fileName);
            P_ZipFile.ZipError += new EventHandler<ZipErrorEventArgs>(P_ZipFile_ZipError);
        }

        public void PDV_AddFile(string fileName)
        {
            PDV_AddFile(fileName, "");
        }

        public void PDV_RemoveFile(string fileName)
        {
            if (P_ZipFile == null) return;
            P_ZipFile.RemoveEntry(fileName);
        }

        public void PDV_AddFile(string fileName, string directoryPathInArchive)
        {
            if (P_ZipFile == null) return;
            P_ZipFile.AddFile(fileName, directoryPathInArchive);
        }

        public void PDV_AddFiles(string[] fileName)
        {
            PDV_AddFiles(fileName, "");
        }

        public void PDV_AddFiles(string[] fileName, string directoryPathInArchive)
        {
            if (P_ZipFile == null) return;
            // Every file goes into the same directoryPathInArchive; if one AddFile throws, the
            // loop stops and the files added before it stay in the archive.
            for (int i = 0; i < fileName.Length; i++)
            {
                P_ZipFile.AddFile(fileName[i], directoryPathInArchive);
            }
        }

        public void PDV_AddDirectory(string directoryName)
        {
            PDV_AddDirectory(directoryName, "");
        }

        public void PDV_AddDirectory(string directoryName, string directoryPathInArchive)
        {
            if (P_ZipFile == null) return;
            P_ZipFile.AddDirectory(directoryName, directoryPathInArchive);
        }


        public void PDV_AddDirectories(string[] directoryName)
        {
            PDV_AddDirectories(directoryName, "");
        }

        public void PDV_AddDirectories(string[] directoryName, string directoryPathInArchive)
        {
            if (P_ZipFile == null) return;
            for (int i = 0; i < directoryName.Length; i++)
            {
                P_ZipFile.AddDirectory(directoryName[i], directoryPathInArchive);
            }
        }

        public void PDV_SetPassword(string password)
        {
            if (P_ZipFile == null) return;
            P_ZipFile.Password = password;
        }

        public void PDV_SetCompressionLevel(int level)
        {
            if (P_ZipFile == null) return;

            // 0 maps to None, 1 to 9 map to Level1 to Level9, and any other value, such as -1 or
            // 10, maps to Default.
            switch (level)
            {
                case 0: P_ZipFile.CompressionLevel = CompressionLevel.None; break;
                case 1: P_ZipFile.CompressionLevel = CompressionLevel.Level1; break;
                case 2: P_ZipFile.CompressionLevel = CompressionLevel.Level2; break;
                case 3: P_ZipFile.CompressionLevel = CompressionLevel.Level3; break;
                case 4: P_ZipFile.CompressionLevel = CompressionLevel.Level4; break;
                case 5: P_ZipFile.CompressionLevel = CompressionLevel.Level5; break;
                case 6: P_ZipFile.CompressionLevel = CompressionLevel.Level6; break;
                case 7: P_ZipFile.CompressionLevel = CompressionLevel.Level7; break;
                case 8: P_ZipFile.CompressionLevel = CompressionLevel.Level8; break;
                case 9: P_ZipFile.CompressionLevel = CompressionLevel.Level9; break;
                default: P_ZipFile.CompressionLevel = CompressionLevel.Default; break;
            }
        }

        public void PDV_Save(string fileName)
        {
            P_ZipFile.Save(fileName);
        }

        public void PDV_Close()
        {
            // Unhooking works with a new delegate because delegates for the same target and method
            // compare equal, so this removes the handler added in PDV_Open.
            P_ZipFile.ZipError -= new EventHandler<ZipErrorEventArgs>(P_ZipFile_ZipError);
            P_ZipFile.Dispose();
            // The other methods treat a null reference as a closed archive, so clearing it here
            // marks the archive as closed.
            P_ZipFile = null;
        }

        public void PDV_ExtractAll(string extractDirectory)
        {
            // Existing files in extractDirectory are overwritten without any prompt.
            P_ZipFile.ExtractAll(extractDirectory, ExtractExistingFileAction.OverwriteSilently);
        }

        public void PDV_ExtractFile(string fileName, string directoryInArchive, string extractDirectory)
        {
            // fileName is passed as DotNetZip's entry selection criteria, limited to entries under
            // directoryInArchive, and the matches are written to extractDirectory, overwriting
            // existing files silently.
            P_ZipFile.ExtractSelectedEntries(fileName, directoryInArchive, extractDirectory, ExtractExistingFileAction.OverwriteSilently);
        }



        void P_ZipFile_ZipError(object sender, ZipErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.Message);
        }
    }
}
