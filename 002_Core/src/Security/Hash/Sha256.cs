/*
 * Hashes a string with SHA-256 and returns the digest as lowercase hexadecimal, so any non-blank
 * input gives 64 characters. Text is encoded as UTF-8 unless another encoding is passed.
 */
using System.Security.Cryptography;
using System.Text;
using Core.Extensions;

namespace Core.Security.Hash
{
    public static class Sha256
    {
        internal static string GetSha256(string value, Encoding stringEncoding = null)
        {
            string secureDataValue = string.Empty;

            // Null, empty or whitespace-only input skips hashing and returns an empty string.
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                var sBuilder = new StringBuilder();

                if (stringEncoding == null)
                {
                    stringEncoding = Encoding.UTF8;
                }
                // Create a SHA256   
                using (SHA256 sha256Hash = SHA256.Create())
                {
                    // ComputeHash - returns byte array  
                    byte[] bytes = sha256Hash.ComputeHash(stringEncoding.GetBytes(value));

                    // Convert byte array to a string   
                    foreach (var b in bytes)
                    {
                        // Each byte becomes two lowercase hex digits, e.g. 10 becomes "0a" and 255
                        // becomes "ff".
                        sBuilder.Append(b.ToString("x2"));
                    }
                }

                secureDataValue = sBuilder?.ToString();

                sBuilder?.Clear();
                sBuilder = null;

                // Compares the character count, not the encoded byte count, with
                // Constants.IntegerConstants.MegaByteSize before calling ObjectExtensions.GC.
                if (value.Length > Constants.IntegerConstants.MegaByteSize)
                {
                    ObjectExtensions.GC();
                }
            }

            return secureDataValue;
        }
    }
}
