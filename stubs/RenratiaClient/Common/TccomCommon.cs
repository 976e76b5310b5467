// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using RenratiaClient.StandIn;

namespace RenratiaClient.Common
{
    /// <summary>
    /// Error code of any exception, for telling errors apart.
    /// </summary>
    public class TccomErrorInfo
    {
        /// <summary>Code for an exception that is not a TccomException.</summary>
        public const string GeneralErrorCode = "ETCCOM_GENERAL_ERROR";

        public string ErrorCode { get; private set; }

        /// <summary>
        /// Takes the code of a TccomException, or the general code for any other exception.
        /// </summary>
        public void SetErrorMessage(Exception exception)
        {
            var tccomException = exception as TccomException;
            this.ErrorCode = tccomException != null ? tccomException.ErrorCode : GeneralErrorCode;
        }
    }

    /// <summary>
    /// AES-256 with keys derived from the key string (PBKDF2 over a random salt), checked by HMAC-SHA256.
    /// Layout before Base64: salt(16) IV(16) cipher text MAC(32).
    /// </summary>
    internal static class TccomStringCipher
    {
        private const int SaltSize = 16, IvSize = 16, MacSize = 32;

        private static byte[] DeriveKeys(string key, byte[] salt)
        {
            using (var kdf = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(key), salt, 10000))
            {
                return kdf.GetBytes(64);
            }
        }

        private static byte[] Mac(byte[] keys, byte[] data, int count)
        {
            using (var hmac = new HMACSHA256(Sub(keys, 32, 32)))
            {
                return hmac.ComputeHash(data, 0, count);
            }
        }

        private static byte[] Sub(byte[] data, int offset, int count)
        {
            var result = new byte[count];
            Buffer.BlockCopy(data, offset, result, 0, count);
            return result;
        }

        public static string Encrypt(string data, string key)
        {
            var plain = Encoding.UTF8.GetBytes(data);
            var salt = new byte[SaltSize];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            var keys = DeriveKeys(key, salt);
            using (var aes = Aes.Create())
            using (var stream = new MemoryStream())
            {
                aes.Key = Sub(keys, 0, 32);
                aes.GenerateIV();
                stream.Write(salt, 0, SaltSize);
                stream.Write(aes.IV, 0, IvSize);
                using (var encryptor = aes.CreateEncryptor())
                {
                    var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    stream.Write(cipher, 0, cipher.Length);
                }
                var body = stream.ToArray();
                stream.Write(Mac(keys, body, body.Length), 0, MacSize);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static string Decrypt(string data, string key)
        {
            var all = Convert.FromBase64String(data);
            var bodyLength = all.Length - MacSize;
            if (bodyLength < SaltSize + IvSize + 16)
            {
                throw new CryptographicException("暗号文が正しくありません。");
            }
            var keys = DeriveKeys(key, Sub(all, 0, SaltSize));
            var mac = Mac(keys, all, bodyLength);
            var diff = 0;
            for (var i = 0; i < MacSize; i++)
            {
                diff |= mac[i] ^ all[bodyLength + i];
            }
            if (diff != 0)
            {
                throw new CryptographicException("キーが正しくありません。");
            }
            using (var aes = Aes.Create())
            {
                aes.Key = Sub(keys, 0, 32);
                aes.IV = Sub(all, SaltSize, IvSize);
                using (var decryptor = aes.CreateDecryptor())
                {
                    var offset = SaltSize + IvSize;
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(all, offset, bodyLength - offset));
                }
            }
        }
    }

    /// <summary>
    /// Encrypts text with a key string; the result is Base64 text.
    /// </summary>
    public static class TccomStringEncrypter
    {
        public static string Encrypt(string data, string key)
        {
            return TccomStringCipher.Encrypt(data, key);
        }
    }

    /// <summary>
    /// Decrypts what TccomStringEncrypter made with the same key; another key throws.
    /// </summary>
    public static class TccomStringDecrypter
    {
        public static string Decrypt(string data, string key)
        {
            return TccomStringCipher.Decrypt(data, key);
        }
    }

    /// <summary>
    /// General services of the client.
    /// </summary>
    public class TccomGenGeneral
    {
        /// <summary>
        /// The place of the server with that key: its sub-folder of the state folder.
        /// </summary>
        public string GetServerUrl(string serverKeyName, string authInfo)
        {
            return Path.Combine(StandInStore.Folder, serverKeyName);
        }
    }

    /// <summary>
    /// Starts programs for a window.
    /// </summary>
    public class TccomShellExecute
    {
        /// <param name="ownerHandle">window that owns what is started (not used by the stand-in)</param>
        public TccomShellExecute(IntPtr ownerHandle)
        {
        }

        /// <summary>
        /// Starts the process (without the shell, so that a hidden window stays hidden).
        /// </summary>
        public void ExecuteWithMonitor(ProcessStartInfo startInfo)
        {
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = startInfo.WindowStyle == ProcessWindowStyle.Hidden;
            Process.Start(startInfo)?.Dispose();
        }
    }
}
