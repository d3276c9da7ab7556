/*
 * Converts between text or files and Base64 strings, using UTF-8 for text, so a string passed to
 * PDV_StringToBase64 comes back unchanged from PDV_Base64ToString.
 */
using System;
using System.IO;
using System.Text;

namespace PDV4
{
    class PDV_Base64 : PDV_NonVisual
    {
        public PDV_Base64()
            : base()
        {
        }

        public string PDV_StringToBase64(string data)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
        }

        public string PDV_Base64ToString(string data64)
        {
            byte[] data = Convert.FromBase64String(data64);
            return Encoding.UTF8.GetString(data);
        }

        public string PDV_FileToBase64(string filepath)
        {
            return Convert.ToBase64String(File.ReadAllBytes(filepath));
        }

        public void PDV_Base64ToFile(string data64, string filepath)
        {
            // Input that is not valid Base64 throws FormatException before any file is written.
            byte[] data = Convert.FromBase64String(data64);
            File.WriteAllBytes(filepath, data);
        }
    }
}
