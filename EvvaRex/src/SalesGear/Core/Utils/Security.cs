/*
 * Encrypts and decrypts strings with Rijndael in CBC mode using one static key and IV, exchanging
 * ciphertext as Base64. Before encryption the text gets a four-digit length prefix, and decryption
 * reads that prefix to know how many characters to return, which lets the zero padding be dropped.
 * DecryptStringSecure copies the plain text into a SecureString.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;

namespace EvvaRex.SalesGear.Core.Utils
{
    public class Security
    {
        // Placeholder values: supply the deployment's own 32-byte key and 16-byte IV.
        static byte[] _encKey = new byte[32];
        static byte[] _encIV  = new byte[16];

        static string EncryptDecrypt(string source, bool decrypt)
        {
            // Null or empty input returns an empty string in both directions, without touching the
            // cipher.
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }

            var   result    = string.Empty;
            var   encrytion = new RijndaelManaged();

            try
            {
                encrytion.Mode    = CipherMode.CBC;
                encrytion.Padding = PaddingMode.Zeros;
                encrytion.Key     = _encKey;
                encrytion.IV      = _encIV;

                using (var memory = new MemoryStream())
                {
                    // One method serves both directions: decryption reads plain text out of a
                    // stream over the ciphertext, encryption writes plain text into a stream over
                    // an empty buffer.
                    var encrypt = decrypt ? encrytion.CreateDecryptor() : encrytion.CreateEncryptor();
                    var cryptoStreamMode = decrypt ? CryptoStreamMode.Read : CryptoStreamMode.Write;

                    using (var crypto = new CryptoStream(memory, encrypt, cryptoStreamMode))
                    {
                        if (decrypt)
                        {
                            var bytes = Convert.FromBase64String(source);
                            memory.Write(bytes, 0, bytes.Length);
                            // Rewinding lets the crypto stream read the ciphertext from its start.
                            memory.Position = 0;

                            using (var reader = new StreamReader(crypto))
                            {
                                var blkLen = new char[4];
                                reader.Read(blkLen, 0, 4);
                                var sblkLen = new string(blkLen);
                                // The first four decrypted characters are the length prefix, e.g.
                                // 0003 for a three-character string; padding after that many
                                // characters is never read.
                                int iblkLen = int.Parse(sblkLen);

                                var block = new char[iblkLen];
                                reader.Read(block, 0, iblkLen);
                                result = new string(block);
                            }
                        }
                        else
                        {
                            using (StreamWriter writer = new StreamWriter(crypto))
                            {
                                // Example: "abc" is encrypted as the text 0003abc.
                                var nblkLen = string.Format("{0:0000}", source.Length);
                                writer.Write(nblkLen);
                                writer.Write(source);
                            }
                        }
                    }

                    // The buffer is read only after the writer and crypto stream are disposed,
                    // which flushes the final padded block into memory.
                    if (!decrypt)
                    {
                        var bytes = memory.GetBuffer();
                        result = Convert.ToBase64String(bytes);
                    }
                }
            }
            finally
            {
                // Clear releases the cipher's resources whether or not the work succeeded.
                encrytion.Clear();
            }

            return result;
        }

        public static string EncryptString(
                                 string source)
        {
            return EncryptDecrypt(source, false);
        }

        public static string DecryptString(
                                 string source)
        {
            return EncryptDecrypt(source, true);
        }

        public static SecureString DecryptStringSecure(
                                   string source)
        {
            var secure = new SecureString();
            var solid = DecryptString(source);

            foreach (var ch in solid)
            {
                secure.AppendChar(ch);
            }

            return secure;
        }
    }
}
