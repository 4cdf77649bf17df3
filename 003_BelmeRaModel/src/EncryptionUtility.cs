/*
 * Encrypts and decrypts the passwords that travel in UserSC and sit in the database: AES (CBC,
 * PKCS7) over the UTF-8 text, written as Base64. Key and IV are derived once from the utility's
 * own passphrase, so the same text always encrypts to the same string. Null and empty text pass
 * through unchanged (an unset password stays unset); text that is not this utility's Base64
 * output makes Decrypt throw.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BelmeRa.Model
{
    public static class EncryptionUtility
    {
        private static readonly byte[] Key;
        private static readonly byte[] IV;

        static EncryptionUtility()
        {
            using (var vDerive = new Rfc2898DeriveBytes("BelmeRa.Model.EncryptionUtility", Encoding.UTF8.GetBytes("BelmeRa.Salt"), 1000))
            {
                Key = vDerive.GetBytes(32);
                IV = vDerive.GetBytes(16);
            }
        }

        public static string Encrypt(string vPlainText)
        {
            if (string.IsNullOrEmpty(vPlainText))
                return vPlainText;
            using (var vAes = Aes.Create())
            using (var vEncryptor = vAes.CreateEncryptor(Key, IV))
            {
                byte[] vBytes = Encoding.UTF8.GetBytes(vPlainText);
                return Convert.ToBase64String(vEncryptor.TransformFinalBlock(vBytes, 0, vBytes.Length));
            }
        }

        public static string Decrypt(string vCipherText)
        {
            if (string.IsNullOrEmpty(vCipherText))
                return vCipherText;
            using (var vAes = Aes.Create())
            using (var vDecryptor = vAes.CreateDecryptor(Key, IV))
            {
                byte[] vBytes = Convert.FromBase64String(vCipherText);
                return Encoding.UTF8.GetString(vDecryptor.TransformFinalBlock(vBytes, 0, vBytes.Length));
            }
        }
    }
}
