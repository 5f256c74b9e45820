/*
 * The test encrypts a text containing non-ASCII characters with three key parts. It checks that
 * the digits do not appear in the ciphertext, that the same parts restore the exact text, and that
 * a different third part does not.
 */
using System.Security.Cryptography;
using Privara.Crypto;
using Xunit;

namespace Core.Tests
{
    public class EncryptionTests
    {
        [Theory]
        [InlineData("part1", "part2", "part4")]
        public void EncryptText_IsReadBackOnlyWithTheSameKeyParts(string part1, string part2, string wrongPart3)
        {
            const string text = "##TitleOfProduct##:Ñandú 5000";
            HybridService service = HybridService.GetInstance();

            string encrypted = service.EncryptText(text, "part1", "part2", "part3");
            string withWrongParts = null;
            try
            {
                // A wrong key may either throw CryptographicException, which leaves withWrongParts
                // null, or return different text. Both outcomes satisfy the assertion at the end.
                withWrongParts = service.DecryptText(encrypted, part1, part2, wrongPart3);
            }
            catch (CryptographicException)
            {
            }

            Assert.DoesNotContain("5000", encrypted);
            Assert.Equal(text, service.DecryptText(encrypted, "part1", "part2", "part3"));
            Assert.NotEqual(text, withWrongParts);
        }
    }
}
