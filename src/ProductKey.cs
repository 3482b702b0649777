/*
 * Checks product keys and records accepted ones, either encrypted in the file sprc.sll or as the
 * value PK of a current-user registry subkey. Each public method first stores the caller's
 * character alphabet in the static KeyChars, which TryReadKey reads. A key is then accepted only
 * when TryReadKey succeeds and the hidden byte equals 2. TryReadKey turns the key characters into
 * 5-bit values, packs them with Put5Bits into 16 bytes and applies a byte-sum check and a word-sum
 * check before deriving the hidden byte.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.IO;

namespace SpeedyCSVConverter
{
    public class ProductKey
    {
        /// <summary>
        /// Lower bound for the decoded bytes' sum plus 256; keys below it are rejected.
        /// </summary>
        private const int MinSum = 2000;
        // 16384 * 64 = 1048576
        private const int Mask = 1048575;
        /// <summary>
        /// Shared by all methods and read by TryReadKey without a null check, so it has to be
        /// assigned before TryReadKey is called.
        /// </summary>
        private static string KeyChars = null;

        private static Func<int, byte, int> sumAccumulator =
            (int current, byte b) => current + (int)b;

        public static bool SRCTestAndRegisterKey(string strKey, //BPF version
            string strKeyChars)
        {
            EncDec objEncDec = new EncDec();
            KeyChars = strKeyChars;
            byte hiddenData;
            if (TryReadKey(strKey, out hiddenData)
                    && hiddenData == 2)
            {
                new EvulationSet();
                // Written only after the key passed the check, encrypted with EncDec.
                System.IO.File.WriteAllText(AppSetting.strDefaultPath + @"\sprc.sll"
                    , objEncDec.Encrypt(strKey, "LICENSE_FILE_PASSWORD_PLACEHOLDER"));
                return true;
            }
            return false;
        }
        public static bool SRCValidateKey(string strKeyChars)
        {
            EncDec objEncDec = new EncDec();
            string strEncKey = "";
            try
            {
                // A missing file, a decryption error or empty content all make validation return
                // false instead of throwing.
                strEncKey = objEncDec.Decrypt(System.IO.File.ReadAllText(AppSetting.strDefaultPath + @"\sprc.sll"),
                    "LICENSE_FILE_PASSWORD_PLACEHOLDER");
                if (strEncKey == null || strEncKey == "") return false;
            }
            catch { return false; }
            KeyChars = strKeyChars;
            byte hiddenData;
            if (TryReadKey(strEncKey, out hiddenData)
                    && hiddenData == 2)
            {
                return true;
            }
            return false;
        }

        public static bool TestAndRegisterKey(string strKey, //Registry version
            string strKeyChars)
        {
            KeyChars = strKeyChars;
            byte hiddenData;
            if (TryReadKey(strKey, out hiddenData)
                    && hiddenData == 2)
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(AppSetting.strSubKeyAdress);
                // Stored exactly as entered, dashes included; ValidateKey reads it back and checks
                // it again.
                rk.SetValue("PK", strKey);
                return true;
            }
            return false;
        }
        public static bool ValidateKey(string strKeyChars)
        {
            // CreateSubKey makes the subkey when it is absent, so a first run reaches the
            // empty-value test and returns false.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(AppSetting.strSubKeyAdress);
            string GetPublicKey = "";
            try
            {
                GetPublicKey = (string)rk.GetValue("PK");
                if (GetPublicKey == null || GetPublicKey == "") return false;
            }
            catch { return false; }
            KeyChars = strKeyChars;
            byte hiddenData;
            if (TryReadKey(GetPublicKey, out hiddenData)
                    && hiddenData == 2)
            {
                return true;
            }
            return false;
        }

        public static bool TryReadKey(string key, out byte hiddenData)
        {
            hiddenData = 0;
            if (key == null) return false;
            // Dashes are ignored wherever they appear; the rest must be exactly 26 characters,
            // giving 130 bits for a 128-bit buffer, and Put5Bits decides what reaches the last
            // byte.
            key = key.Replace("-", string.Empty);
            if (key.Length != 26) return false;
            byte[] data = new byte[16];
            int bitIndex = 0;
            foreach (char c in key)
            {
                // 255 marks a character not found in KeyChars, which rejects the key.
                byte value = 255;
                for (byte i = 0; i < KeyChars.Length; i++)
                {
                    if (KeyChars[i] == c)
                    {
                        value = i;
                        break;
                    }
                }
                if (value == 255)
                    return false;
                Put5Bits(data, bitIndex, value);
                bitIndex += 5;
            }
            // Adds the 16 byte values; bytes summing to 1744 pass, since 1744 + 256 equals MinSum.
            int sum = data.Aggregate(0, sumAccumulator);
            sum += 256;
            if (sum < MinSum) return false;
            var dat = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                // Reads bytes i*4 to i*4+3 as one 32-bit word in the machine's byte order.
                dat[i] = BitConverter.ToUInt32(data, i * 4) & Mask;
            }
            int correctIndex;
            // The first position, tried in the order 3, 2, 1, 0, whose masked word equals the sum
            // of the other three is remembered; if none matches, the key fails.
            if (dat[0] + dat[1] + dat[2] == dat[3])
            {
                correctIndex = 3;
            }
            else if (dat[0] + dat[1] + dat[3] == dat[2])
            {
                correctIndex = 2;
            }
            else if (dat[0] + dat[3] + dat[2] == dat[1])
            {
                correctIndex = 1;
            }
            else if (dat[3] + dat[1] + dat[2] == dat[0])
            {
                correctIndex = 0;
            }
            else
            {
                return false;
            }
            // Rereads the chosen word without the mask so that its top byte, bits 24 to 31, is
            // available.
            dat[correctIndex] = BitConverter.ToUInt32(data, correctIndex * 4);
            hiddenData = (byte)(dat[correctIndex] >> 24);
            // XOR with the first byte of each word gives the value the callers compare with 2.
            hiddenData = (byte)(hiddenData ^ data[0] ^ data[4] ^ data[8] ^ data[12]);
            return true;
        }

        /// <summary>
        /// ORs a 5-bit value into the buffer at bitIndex, most significant bit first. Bits already
        /// set by earlier calls are kept, so callers pass a zeroed buffer and advance bitIndex by 5
        /// each time.
        /// </summary>
        private static void Put5Bits(byte[] buffer, int bitIndex, byte value)
        {
            int inByte = bitIndex % 8;
            // With 0 to 3 bits of the byte used, all five bits fit in it; at bitIndex 10 the value
            // is shifted left by 1 into bits 5 to 1 of the second byte.
            if (inByte < 4)
            {
                // ???|?????
                buffer[bitIndex / 8] |= (byte)(value << (3 - inByte));
                return;
            }
            // In the buffer's last byte only the low 3 bits of the value are written.
            if (bitIndex / 8 + 1 == buffer.Length)
            {
                // 76543210|???
                buffer[buffer.Length - 1] |= (byte)(value & 7);
                return;
            }
            // Otherwise the value straddles two bytes: at bitIndex 5, value >> 2 fills the low 3
            // bits of byte 0, and value << 6, cut to a byte, fills the top 2 bits of byte 1.
            if (bitIndex / 8 >= 16)
                return;
            // ?????|???
            buffer[bitIndex / 8] |= (byte)(value >> (inByte - 3));
            // ?|76543210
            buffer[bitIndex / 8 + 1] |= (byte)(value << (11 - inByte));
        }
    }
}
