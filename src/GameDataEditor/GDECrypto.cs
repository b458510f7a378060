/*
 * Decrypts a byte array into a UTF-8 string with a password-derived AES key. Callers set Pass,
 * Salt and IV before calling Decrypt, and any failure is logged and yields an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    [Serializable]
    public class GDECrypto
    {
        /// <summary>
        /// Key size in bits; divided by 8 it asks the derivation for 32 bytes, an AES-256 key.
        /// </summary>
        public const int KEY_LENGTH = 256;

        public byte[] Salt;
        public byte[] IV;
        public string Pass;

        public GDECrypto()
        {
        }

        public string Decrypt(byte[] cipherTextBytes)
        {
            var result = string.Empty;
            try
            {
                // PBKDF2 derives the key bytes from Pass and Salt, so decryption needs the same
                // Pass, Salt and IV that were used to encrypt.
                var key = new Rfc2898DeriveBytes(Pass, Salt);
                var decryptedBytes = new Byte[cipherTextBytes.Length];
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    var keyBytes = key.GetBytes(KEY_LENGTH / 8);
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, IV))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                var decryptedCount = cryptoStream.Read(decryptedBytes, 0, decryptedBytes.Length);
                                // Only the bytes actually read are decoded, so the unused tail of
                                // the buffer is ignored.
                                result = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedCount);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

            return result;
        }
    }
}
