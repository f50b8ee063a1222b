/*
 * Encrypts and decrypts text with Rijndael, deriving the key and IV through PasswordDeriveBytes
 * with a fixed salt. A protected file holds three parts in order: Base64 of the user password
 * encrypted under a fixed built-in passphrase, the marker PASSWORDEND, and Base64 of the content
 * encrypted under a key derived from that user password. EncodeFile writes this layout, and
 * DecodeString and ExtractPassword split it apart again. EncodeField and DecodeField use only the
 * built-in passphrase. Every derivation reads 32 key bytes and then 16 IV bytes from a fresh
 * PasswordDeriveBytes, so encryption and decryption get the same pair.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace BrameRia.MivaBex
{
	public class CypherXML
	{
        /// <summary>
        /// Decode the encoded password protected string.
        /// If input doesn't contain password, the original input is returned
        /// </summary>
        public static string DecodeString(string input, string checkpassword)
        {
			// Text that already begins with an XML declaration is treated as plain and returned
			// unchanged, as is text without the marker.
			if(input.StartsWith("<?xml version="))
				return input;
            
            int index = input.IndexOf("PASSWORDEND");
            if (index < 0)
                return input;
            string encpassword = input.Substring(0, index);
            // 11 is the length of PASSWORDEND, so only the encrypted content remains; for
            // "abcPASSWORDENDxyz" index is 3 and input becomes "xyz".
            input = input.Substring(index + 11);
            byte[] buffer = Convert.FromBase64String(encpassword);
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes("KEY_PASSWORD_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            byte[] DecryptionByteArray = Decrypt(buffer, deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
            encpassword = Encoding.Unicode.GetString(DecryptionByteArray);
            // A null checkpassword skips the check, and a mismatch returns null instead of
            // throwing. The content key below always comes from the stored password.
            if (checkpassword != null)
            {
                if (encpassword != checkpassword)
					return null;
            }

            buffer = Convert.FromBase64String(input);
            deriveBytes = new PasswordDeriveBytes(encpassword, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            DecryptionByteArray = Decrypt(buffer, deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
            return Encoding.Unicode.GetString(DecryptionByteArray);
        }

        /// <summary>
        /// Closing the CryptoStream writes the final block and strips the padding, so ToArray is
        /// read only after Close; MemoryStream still allows ToArray once it is closed. A wrong key
        /// or damaged data can make the decryptor throw CryptographicException.
        /// </summary>
        private static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael RM = Rijndael.Create();
            RM.Key = Key;
            RM.IV = IV;
            CryptoStream cs = new CryptoStream(ms, RM.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            byte[] DecryptedData = ms.ToArray();
            return DecryptedData;
        }

        /// <summary>
        /// Overwrites the file in place: the text is re-encoded as UTF-16 before encryption, and
        /// the result is written back as the combined text that DecodeString reads.
        /// </summary>
        public static void EncodeFile(string path, string password)
        {
            StreamReader SR = File.OpenText(path);
            string input = SR.ReadToEnd();
            SR.Close();
            
            byte[] InputByteArray = Encoding.Unicode.GetBytes(input);
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            byte[] EncryptionInputByteArray = Encrypt(InputByteArray, deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
            string encPassword = Convert.ToBase64String(EncryptionInputByteArray);

            InputByteArray = Encoding.Unicode.GetBytes(password);
            PasswordDeriveBytes deriveBytes2 = new PasswordDeriveBytes("KEY_PASSWORD_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            EncryptionInputByteArray = Encrypt(InputByteArray, deriveBytes2.GetBytes(32), deriveBytes2.GetBytes(16));
            string encPasswordp = Convert.ToBase64String(EncryptionInputByteArray);

            // The password part comes first, matching the order in which DecodeString and
            // ExtractPassword split on the marker.
            string encPassword_full = encPasswordp + "PASSWORDEND" + encPassword;

            StreamWriter SW = new StreamWriter(path);
            SW.Write(encPassword_full);
            SW.Flush();
            SW.Close();
        }
        
        private static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael RM = Rijndael.Create();
            RM.Key = Key;
            RM.IV = IV;
            CryptoStream cs = new CryptoStream(ms, RM.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            cs.Close();
            byte[] EncryptedData = ms.ToArray();
            return EncryptedData;
        }

        public CypherXML()
		{
		}

        /// <summary>
        /// Encrypts one text field (a stored password) into a single Base64 line.
        /// </summary>
        public static string EncodeField(string input)
        {
            // Uses only the built-in passphrase, so DecodeField reverses it without any user
            // password.
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes("KEY_PASSWORD_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            return Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(input), deriveBytes.GetBytes(32), deriveBytes.GetBytes(16)));
        }

        public static string DecodeField(string input)
        {
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes("KEY_PASSWORD_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            return Encoding.Unicode.GetString(Decrypt(Convert.FromBase64String(input), deriveBytes.GetBytes(32), deriveBytes.GetBytes(16)));
        }

        /// <summary>
        /// Returns the stored user password of a protected file, or null for plain XML or a missing
        /// marker. It also returns null on any read or decode failure, since the catch absorbs all
        /// exceptions.
        /// </summary>
        public static string ExtractPassword(string path)
        {
            try
            {
                StreamReader SR = File.OpenText(path);
                string input = SR.ReadToEnd();
                SR.Close();
                if (input.StartsWith("<?xml version="))
                    return null;

                int index = input.IndexOf("PASSWORDEND");
                if (index < 0)
                    return null;
                string encpassword = input.Substring(0, index);
                byte[] buffer = Convert.FromBase64String(encpassword);
                PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes("KEY_PASSWORD_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                byte[] DecryptionByteArray = Decrypt(buffer, deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
                encpassword = Encoding.Unicode.GetString(DecryptionByteArray);
                return encpassword;
            }
            catch
            {
                return null;
            }
        }
    }
}
