using System;
using System.Security.Cryptography;

namespace DrabeLix.Common.Utils
{
    /// <summary>
    /// PBKDF2 (SHA-256) over a random 16-byte salt; hash and salt are kept as Base64.
    /// </summary>
    public class PasswordEncryptor : IPasswordEncryptor
    {
        /// <summary>
        /// The count is not stored with the hash, so changing it makes every stored hash fail to
        /// verify.
        /// </summary>
        private const int Iterations = 10000;

        public void ComputePasswordHash(string password, out string hash, out string salt)
        {
            // A fresh salt on each call, so the same password gives a different hash each time.
            var saltBytes = RandomNumberGenerator.GetBytes(16);
            salt = Convert.ToBase64String(saltBytes);
            hash = Convert.ToBase64String(Derive(password, saltBytes));
        }

        public bool IsPasswordCorrect(string password, string hash, string salt)
        {
            if (string.IsNullOrEmpty(hash) || string.IsNullOrEmpty(salt))
            {
                return false;
            }

            // Malformed Base64 in hash or salt throws FormatException; hashes of different length
            // compare as false.
            return CryptographicOperations.FixedTimeEquals(Derive(password ?? string.Empty, Convert.FromBase64String(salt)), Convert.FromBase64String(hash));
        }

        private static byte[] Derive(string password, byte[] salt)
        {
            return Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, 32);
        }
    }
}
