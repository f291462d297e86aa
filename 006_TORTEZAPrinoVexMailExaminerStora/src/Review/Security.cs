/*
 * Encrypts and decrypts strings with Triple DES in ECB mode with PKCS7 padding, taking the key
 * from the static key field. When useHashing is true, the key bytes are the MD5 hash of the key's
 * UTF-8 bytes; when false, they are the raw UTF-8 bytes. Encryption returns Base64 text, and
 * decryption turns that back into UTF-8 text. Both methods catch every exception and return null,
 * so callers must check for null. Pass the same useHashing value to both methods, because the two
 * choices produce different keys.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class Security
    {

        public static string key = "YOUR-ENCRYPTION-KEY";
        static string InitialVector = "YOUR-INIT-VECTOR";
        static string HashAlgorithm = "SHA1";
        static string Salt = "YOUR-SALT";
        static int PasswordIterations = 2;

        static int KeySize = 256;
        public static int ChunkSize = 2097152;


        /// <summary>
        /// The plaintext's UTF-8 bytes are encrypted in one TransformFinalBlock call and then
        /// Base64-encoded. A null input, or a raw key whose UTF-8 form is not 16 or 24 bytes long,
        /// throws inside the try and makes the method return null.
        /// </summary>
        public static string EnryptTextWithKey(string originalPassword, bool useHashing)
        {
            string Base64String = "";
            string result = "";

            try
            {

                byte[] originalBytes = System.Text.Encoding.UTF8.GetBytes(originalPassword);


                byte[] keyArray;
                if (useHashing)
                {
                    var hashmd5 = new MD5CryptoServiceProvider();
                    // MD5 always produces 16 bytes, which is a valid Triple DES key length no
                    // matter how long the key string is.
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);


                var tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateEncryptor();
                // PKCS7 pads up to the next 8-byte block, so a 5-byte input gives 8 bytes of
                // ciphertext and an 8-byte input gives 16 bytes, which Base64 turns into 24
                // characters.
                byte[] resultArray = cTransform.TransformFinalBlock(originalBytes, 0, originalBytes.Length);
                tdes.Clear();
                Base64String = Convert.ToBase64String(resultArray, 0, resultArray.Length);
                result = Base64String;
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }

        public static string Decrypt(string Base64String, bool useHashing)
        {
            try
            {

                byte[] keyArray;
                string data = Base64String;
                // bytekey holds the decoded ciphertext, not a key. Malformed Base64 throws
                // FormatException here, and the method then returns null.
                byte[] bytekey = Convert.FromBase64String(data);

                if (useHashing)
                {
                    var hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                {
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);
                }

                var tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(bytekey, 0, bytekey.Length);
                tdes.Clear();
                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {

                return null;
            }
        }
    }
}
