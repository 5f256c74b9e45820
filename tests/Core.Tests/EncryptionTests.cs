using System.Security.Cryptography;
using Privara.Crypto;
using Xunit;

namespace Core.Tests
{
    public class EncryptionTests
    {
        [Theory]
        [InlineData("part1", "part2", "part4")]
        public void EncryptText_IsReadBackOnlyWithTheSameKeyParts(string wrong1, string wrong2, string wrong3)
        {
            const string text = "##TitleOfProduct##:Ñandú 5000";
            HybridService service = HybridService.GetInstance();

            string encrypted = service.EncryptText(text, "part1", "part2", "part3");
            string withWrongParts = null;
            try
            {
                withWrongParts = service.DecryptText(encrypted, wrong1, wrong2, wrong3);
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
