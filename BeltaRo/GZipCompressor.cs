using System.IO;
using System.IO.Compression;

namespace BeltaRo
{
    public class GZipCompressor
    {
        public GZipCompressor()
        {
        }

        /// <summary>
        /// Compress file to output file with given file name
        /// </summary>
        /// <param name="IN_FilePath">Target file path</param>
        /// <param name="OUT_FileName">Output file path</param>
        public static void CompresssFile(string IN_FilePath, string OUT_FileName)
        {
            FileStream sourceFileStream = new FileStream(IN_FilePath, FileMode.Open);
            // FileMode.Create overwrites any existing output file.
            FileStream destinationFileStream = new FileStream(OUT_FileName, FileMode.Create);

            GZipStream compressingStream = new GZipStream(destinationFileStream, CompressionMode.Compress); 

            // The data is copied one byte at a time until ReadByte returns -1 at end of file.
            int theByte = sourceFileStream.ReadByte();
            while (theByte != -1)
            {
                compressingStream.WriteByte((byte)theByte);
                theByte = sourceFileStream.ReadByte();
            } 

            // The gzip stream is closed first so its buffered data and footer reach the file
            // before that file is closed.
            compressingStream.Close();
            sourceFileStream.Close();
            destinationFileStream.Close();
        }

        /// <summary>
        /// Decompress file to output file with given file name
        /// </summary>
        /// <param name="IN_FilePath">Target (compressed) file path</param>
        /// <param name="OUT_FilePath">Output file path</param>
        public static void UncompressFile(string IN_FilePath, string OUT_FilePath)
        {
            FileStream sourceFileStream = new FileStream(IN_FilePath, FileMode.Open); 
            // FileMode.Create overwrites any existing output file.
            FileStream destinationFileStream = new FileStream(OUT_FilePath, FileMode.Create); 
            GZipStream uncompressingStream = new GZipStream(sourceFileStream, CompressionMode.Decompress); 
            int theByte = uncompressingStream.ReadByte();
            while (theByte != -1)
            {
                destinationFileStream.WriteByte((byte)theByte);
                theByte = uncompressingStream.ReadByte();
            } 
            // Closing the gzip stream also closes its source stream, so the explicit source close
            // that follows has no further effect.
            uncompressingStream.Close();
            sourceFileStream.Close();
            destinationFileStream.Close(); 
        }
    }
}
