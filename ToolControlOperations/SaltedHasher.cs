/*
 * Creates random salts and PBKDF2 hashes. A caller stores the Base64 salt from GetSalt and passes
 * it back to GetHash for each later check.
 */
using System;
using System.Security.Cryptography;

namespace ToolControlOperations
{
    public class SaltedHasher
    {
        // Salt cannot exceed 100 chars
        public const string Salt = "SALT_PLACEHOLDER";
        const int Iterations = 10000;

        public static string GetSalt()
        {
            var saltBytes = new byte[32];
            using (var provider = new RNGCryptoServiceProvider())
            {
                provider.GetBytes(saltBytes);
                return Convert.ToBase64String(saltBytes);
            }

        }
        public static string GetHash(string hashee, string salt)
        {

            var saltHash = new Rfc2898DeriveBytes(hashee, Convert.FromBase64String(salt), Iterations);
            // The hash uses 10,000 iterations and keeps 20 bytes, which gives 28 Base64
            // characters. The salt must be Base64, or FromBase64String throws.
            var hashBytes = saltHash.GetBytes(20);
            return Convert.ToBase64String(hashBytes);
        }
    }
}
