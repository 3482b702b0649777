using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SpeedyCSVConverter
{
    public class EncDec
    {
        /// <summary>
        /// Encrypts strText with AES under a key derived from strPassword. The result is Base64 of
        /// the random salt, the IV and the cipher text, so it can be stored as plain text.
        /// </summary>
        public string Encrypt(string strText, string strPassword)
        {
            byte[] bytSalt = new byte[16];
            using (RandomNumberGenerator objRandom = RandomNumberGenerator.Create())
            {
                objRandom.GetBytes(bytSalt);
            }
            using (Aes objAes = CreateAes(strPassword, bytSalt))
            using (MemoryStream ms = new MemoryStream())
            {
                objAes.GenerateIV();
                ms.Write(bytSalt, 0, bytSalt.Length);
                ms.Write(objAes.IV, 0, objAes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, objAes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytText = Encoding.UTF8.GetBytes(strText);
                    cs.Write(bytText, 0, bytText.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        /// <summary>
        /// Gives back the text that Encrypt made with the same password. Text that is not Base64,
        /// too short, or made with another password throws.
        /// </summary>
        public string Decrypt(string strText, string strPassword)
        {
            byte[] bytData = Convert.FromBase64String(strText);
            if (bytData.Length < 48)
            {
                throw new CryptographicException("The encrypted text is too short.");
            }
            byte[] bytSalt = new byte[16];
            byte[] bytIV = new byte[16];
            Array.Copy(bytData, 0, bytSalt, 0, 16);
            Array.Copy(bytData, 16, bytIV, 0, 16);
            using (Aes objAes = CreateAes(strPassword, bytSalt))
            {
                objAes.IV = bytIV;
                using (ICryptoTransform objDecryptor = objAes.CreateDecryptor())
                {
                    byte[] bytText = objDecryptor.TransformFinalBlock(bytData, 32, bytData.Length - 32);
                    return new UTF8Encoding(false, true).GetString(bytText);
                }
            }
        }
        private Aes CreateAes(string strPassword, byte[] bytSalt)
        {
            Aes objAes = Aes.Create();
            using (Rfc2898DeriveBytes objKey = new Rfc2898DeriveBytes(strPassword, bytSalt, 10000))
            {
                objAes.Key = objKey.GetBytes(32);
            }
            return objAes;
        }
    }
}
