using System;
using System.Data;
using System.Text;
using System.Security;
using System.Security.Cryptography;

namespace AppDataSettingsSpace {
    public class Crypt {

        public string EncryptKey = "<ENCRYPT_KEY>";

        /// <summary>
        /// Returns 32 lowercase hex characters. ASCII encoding turns non-ASCII characters into '?'
        /// before hashing, so strings that differ only there give the same hash.
        /// </summary>
        public string GenerateMD5(string str) {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] bs = System.Text.Encoding.ASCII.GetBytes(str);
            bs = x.ComputeHash(bs);
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs) {
                s.Append(b.ToString("x2").ToLower());
            }
            return s.ToString();
        }

        /// <summary>
        /// Encryptage DES
        /// </summary>
        /// <param name="strToEncrypt">Chaine à encrypter</param>
        /// <param name="strKey">Clé de cryptage</param>
        /// <returns>Retourne la chaine encryptée</returns>
        public string Encrypte(string strToEncrypt, string strKey) {
            try {
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();

                //byte array to hold the keybytes
                byte[] Hash_Key, Buff;

                // The 16-byte MD5 of strKey becomes a two-key TripleDES key. Encrypte and Decrypte
                // must receive the identical key string.
                Hash_Key = hashMD5.ComputeHash(UTF8Encoding.UTF8.GetBytes(strKey));
                hashMD5 = null; //libère les ressources
                des.Key = Hash_Key;
                // ECB uses no IV, so the same text and key always give the same Base64 output.
                des.Mode = CipherMode.ECB;

                //perform the encryption
                Buff = UTF8Encoding.UTF8.GetBytes(strToEncrypt);
                // Any failure, including a null argument, returns null instead of throwing.
                // Callers must test for null.
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(Buff, 0, Buff.Length));
            } catch { return null; }
        }

        /// <summary>
        /// Decryptage DES
        /// </summary>
        /// <param name="strEncrypted">Chaine à decrypter</param>
        /// <param name="strKey">Clé de cryptage</param>
        /// <returns>Retourne la chaine decryptée</returns>
        public string Decrypte(string strEncrypted, string strKey) {
            try {
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();

                //byte array to hold the keybytes
                byte[] Hash_Key, Buff;

                Hash_Key = hashMD5.ComputeHash(UTF8Encoding.UTF8.GetBytes(strKey));
                hashMD5 = null;
                des.Key = Hash_Key;
                des.Mode = CipherMode.ECB;

                //perform the decryption
                Buff = Convert.FromBase64String(strEncrypted);
                string strDecrypted = UTF8Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(Buff, 0, Buff.Length));
                des = null;
                return strDecrypted;
            } catch { return null; }
        }

    }
}
