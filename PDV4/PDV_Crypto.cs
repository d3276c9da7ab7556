/*
 * Hashes strings and encrypts them with DES or TripleDES, using one set of algorithm instances
 * that the constructor creates and every call shares. Every hash is returned as uppercase hex with
 * no separators. The cipher helpers build their key and IV bytes from that SHA-512 hex text, so
 * the cipher methods depend on PDV_HashSHA512. Ciphertext is passed around as Base64, and the
 * public cipher methods use the same key string as the seed for both key and IV.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PDV4
{
    class PDV_Crypto : PDV_NonVisual
    {
        public PDV_Crypto()
            : base()
        {
            P_MD5 = new MD5CryptoServiceProvider();
            P_SHA1 = new SHA1CryptoServiceProvider();
            P_SHA256 = new SHA256CryptoServiceProvider();
            P_SHA384 = new SHA384CryptoServiceProvider();
            P_SHA512 = new SHA512CryptoServiceProvider();
            P_DES = new DESCryptoServiceProvider();
            P_TripleDES = new TripleDESCryptoServiceProvider();
        }
        /// <summary>
        /// Clears each shared algorithm instance when the object is collected, since no call clears
        /// them after use.
        /// </summary>
        ~PDV_Crypto()
        {
            P_MD5.Clear();
            P_SHA1.Clear();
            P_SHA256.Clear();
            P_SHA384.Clear();
            P_SHA512.Clear();
            P_DES.Clear();
            P_TripleDES.Clear();
        }

        MD5CryptoServiceProvider P_MD5 { get; set; }
        SHA1CryptoServiceProvider P_SHA1 { get; set; }
        SHA256CryptoServiceProvider P_SHA256 { get; set; }
        SHA384CryptoServiceProvider P_SHA384 { get; set; }
        SHA512CryptoServiceProvider P_SHA512 { get; set; }

        DESCryptoServiceProvider P_DES { get; set; }
        TripleDESCryptoServiceProvider P_TripleDES { get; set; }

        string HashString(HashAlgorithm algo, string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value);
         
            // BitConverter yields pairs like "0A-FF"; dropping the dashes leaves two uppercase hex
            // characters per byte, for example 32 for MD5 and 128 for SHA-512.
            return BitConverter.ToString(algo.ComputeHash(data)).Replace("-", "");
        }

        string EncryptString(SymmetricAlgorithm algo, string value, string key, string iv)
        {
            // Takes KeySize/8 hex characters, which are ASCII and so become exactly that many key
            // bytes: 8 for a 64-bit DES key, 24 for a 192-bit TripleDES key.
            key = PDV_HashSHA512(key).Substring(0, algo.KeySize / 8);
            // When key and IV share one seed string, the IV equals the first BlockSize/8
            // characters of the key, which is 8 for both ciphers.
            iv = PDV_HashSHA512(iv).Substring(0, algo.BlockSize / 8);

            ICryptoTransform encryptor = algo.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv));
            
            byte[] data=Encoding.UTF8.GetBytes(value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

            cs.Write(data, 0, data.Length);
            // Writes the final padded block; without this step the last partial block would be
            // missing from ms.
            cs.FlushFinalBlock();
            cs.Close();

            return Convert.ToBase64String(ms.ToArray());
        }
        
        string DecryptString(SymmetricAlgorithm algo, string value, string key, string iv)
        {
            // Any failure, such as bad Base64, a wrong key or bad padding, shows a message box and
            // yields an empty string, which callers cannot tell apart from an empty plaintext.
            try
            {
                key = PDV_HashSHA512(key).Substring(0, algo.KeySize / 8);
                iv = PDV_HashSHA512(iv).Substring(0, algo.BlockSize / 8);

                ICryptoTransform decryptor = algo.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv));
            
                byte[] data = Convert.FromBase64String(value);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);

                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                cs.Close();

                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
                return "";
            }
        }

        public string PDV_HashMD5(string value)
        {
            return HashString(P_MD5, value);
        }

        public string PDV_HashSHA1(string value)
        {
            return HashString(P_SHA1, value);
        }

        public string PDV_HashSHA256(string value)
        {
            return HashString(P_SHA256, value);
        }

        public string PDV_HashSHA384(string value)
        {
            return HashString(P_SHA384, value);
        }

        public string PDV_HashSHA512(string value)
        {
            return HashString(P_SHA512, value);
        }

        public string PDV_EncryptDES(string value, string key)
        {
            return EncryptString(P_DES, value, key,key);
        }

        public string PDV_EncryptTripleDES(string value, string key)
        {
            return EncryptString(P_TripleDES, value, key, key);
        }

        public string PDV_DecryptDES(string value, string key)
        {
            return DecryptString(P_DES, value, key, key);
        }

        public string PDV_DecryptTripleDES(string value, string key)
        {
            return DecryptString(P_TripleDES, value, key, key);
        }

    }
}
