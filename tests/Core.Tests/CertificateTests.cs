/*
 * Runs certificate checks and store jobs on certificates built byte by byte in DER:
 * MakeCertificate nests Der and Integer calls into a self-signed certificate with chosen enhanced
 * key usages, signed by one shared RSA key. The usage test reads those usages back; the store
 * tests add, search, update and remove certificates in a store named per test instance, which
 * Dispose empties and whose folder it deletes. Tests touching the user's built-in stores remove
 * what they add.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Core.Extensions;
using Core.Security.X509;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Certificate jobs on Mono's certificate store, with self-signed certificates made here
    /// (Mono has no CertificateRequest, so they are written out in DER).
    /// </summary>
    [Collection("Machine state")]
    public class CertificateTests : IDisposable
    {
        private const string ClientAuthentication = "1.3.6.1.5.5.7.3.2";
        private const string SmartCardLogon = "1.3.6.1.4.1.311.20.2.2";

        /// <summary>
        /// One key pair is carried by and signs every certificate here; thumbprints still differ
        /// through each name and random serial.
        /// </summary>
        private static readonly RSACryptoServiceProvider Key = new RSACryptoServiceProvider(2048);

        /// <summary>
        /// A Guid keeps each test's store apart from other tests and earlier runs.
        /// </summary>
        private readonly string _storeName = "Test " + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            string errorMessage = null;
            using (var store = new X509PRIVARACustomStore(_storeName, StoreLocation.CurrentUser))
            {
                store.RemoveCertificates(store.GetCertificates(ref errorMessage), ref errorMessage);
            }
            // Mono keeps each CurrentUser store as a folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certs",
                "PRIVARA Trusted Certificates - [" + _storeName + "]");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Encodes one DER element: tag, length, then the joined parts. Lengths under 0x80 take one
        /// byte; larger ones take 0x82 plus two big-endian bytes, so a 300-byte body gets 82 01 2C.
        /// </summary>
        private static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] body = parts.SelectMany(part => part).ToArray();
            byte[] length = body.Length < 0x80 ? new[] { (byte)body.Length }
                : new byte[] { 0x82, (byte)(body.Length >> 8), (byte)body.Length };
            return new[] { tag }.Concat(length).Concat(body).ToArray();
        }

        private static byte[] Integer(byte[] bigEndian)
        {
            // DER integers are signed, so a first byte with the top bit set gets a zero in front:
            // a modulus starting C3 becomes 00 C3, while exponent 01 00 01 stays as is.
            return Der(0x02, bigEndian[0] >= 0x80 ? new byte[] { 0 } : new byte[0], bigEndian);
        }

        private static X509Certificate2 MakeCertificate(string commonName, params string[] enhancedKeyUsages)
        {
            RSAParameters key = Key.ExportParameters(false);
            byte[] algorithm = Der(0x30, CryptoConfig.EncodeOID("1.2.840.113549.1.1.11"), new byte[] { 5, 0 });
            byte[] name = Der(0x30, Der(0x31, Der(0x30, CryptoConfig.EncodeOID("2.5.4.3"), Der(0x0C, Encoding.UTF8.GetBytes(commonName)))));
            // UTCTime from a day back to a year ahead, so the certificate is already in force when
            // tests run.
            byte[] validity = Der(0x30, Der(0x17, Encoding.ASCII.GetBytes(DateTime.UtcNow.AddDays(-1).ToString("yyMMddHHmmss") + "Z")),
                Der(0x17, Encoding.ASCII.GetBytes(DateTime.UtcNow.AddYears(1).ToString("yyMMddHHmmss") + "Z")));
            // The BIT STRING's leading 0 counts its unused bits; it wraps the modulus and exponent
            // sequence.
            byte[] publicKey = Der(0x30, Der(0x30, CryptoConfig.EncodeOID("1.2.840.113549.1.1.1"), new byte[] { 5, 0 }),
                Der(0x03, new byte[] { 0 }, Der(0x30, Integer(key.Modulus), Integer(key.Exponent))));
            var usages = new OidCollection();
            foreach (string usage in enhancedKeyUsages)
            {
                usages.Add(new Oid(usage));
            }
            // Context tag 3 holds the extension list: one non-critical extension whose encoded
            // usages sit in an OCTET STRING.
            byte[] extensions = Der(0xA3, Der(0x30, Der(0x30, CryptoConfig.EncodeOID("2.5.29.37"),
                Der(0x04, new X509EnhancedKeyUsageExtension(usages, false).RawData))));
            // Version tag 0 holds 2, which X.509 reads as version 3, needed for extensions; issuer
            // and subject are the same name, making it self-signed.
            byte[] toBeSigned = Der(0x30, Der(0xA0, Integer(new byte[] { 2 })), Integer(Guid.NewGuid().ToByteArray()),
                algorithm, name, validity, name, publicKey, extensions);
            byte[] signature = Key.SignData(toBeSigned, "SHA256");
            return new X509Certificate2(Der(0x30, toBeSigned, algorithm, Der(0x03, new byte[] { 0 }, signature)));
        }

        /// <summary>
        /// With both usages both checks pass; with client authentication alone only the first; with
        /// smart card logon alone neither, so the smart card check also needs client
        /// authentication.
        /// </summary>
        [Theory]
        [InlineData(new[] { ClientAuthentication, SmartCardLogon }, true, true)]
        [InlineData(new[] { ClientAuthentication }, true, false)]
        [InlineData(new[] { SmartCardLogon }, false, false)]
        public void EnhancedKeyUsageChecks_ReadTheCertificatesUsages(string[] usages, bool clientAuthentication, bool smartCard)
        {
            X509Certificate2 certificate = MakeCertificate("Privara Usage", usages);

            Assert.Equal(clientAuthentication, X509Certificate2Extensions.IsForClientAuthentication(certificate));
            Assert.Equal(smartCard, certificate.IsFromSmartCardAndForClientAuthentication());
        }

        [Fact]
        public void CustomStore_AddsSearchesUpdatesAndRemovesCertificates()
        {
            string errorMessage = null;
            X509Certificate2 first = MakeCertificate("Privara First", ClientAuthentication);
            X509Certificate2 smartCard = MakeCertificate("Privara Smart Card", ClientAuthentication, SmartCardLogon);
            X509Certificate2 replacement = MakeCertificate("Privara Replacement", ClientAuthentication);

            // The store name is new, so the store exists only after EnsureExistsX509Store.
            Assert.False(X509PRIVARACustomStore.ExistsX509Store(_storeName, StoreLocation.CurrentUser, ref errorMessage));
            Assert.True(X509PRIVARACustomStore.EnsureExistsX509Store(_storeName, StoreLocation.CurrentUser, ref errorMessage));
            Assert.True(X509PRIVARACustomStore.ExistsX509Store(_storeName, StoreLocation.CurrentUser, ref errorMessage));

            using (var store = new X509PRIVARACustomStore(_storeName, StoreLocation.CurrentUser))
            {
                Assert.True(store.AddCertificates(new[] { first, smartCard }, ref errorMessage));
                Assert.Equal(2, store.GetCertificates(ref errorMessage).Count());
                IEnumerable<X509Certificate2> found = store.SearchCertificates(new[] { new X509CertificateFindCriteria(X509FindType.FindBySubjectName, "Privara First", false) }, ref errorMessage);
                Assert.Equal(first.Thumbprint, found.Single().Thumbprint);
                found = store.SearchCertificates(new[] { new X509CertificateFindCriteriaIsSmartCard() }, ref errorMessage);
                Assert.Equal(smartCard.Thumbprint, found.Single().Thumbprint);

                Assert.True(store.UpdateCertificate(first, replacement, ref errorMessage));
                // The replacement now stands where first was; both sides are sorted because store
                // order is not asserted.
                Assert.Equal(new[] { replacement.Thumbprint, smartCard.Thumbprint }.OrderBy(t => t), store.GetCertificates(ref errorMessage).Select(c => c.Thumbprint).OrderBy(t => t));
                Assert.True(store.RemoveCertificate(smartCard, ref errorMessage));
                Assert.Equal(replacement.Thumbprint, store.GetCertificates(ref errorMessage).Single().Thumbprint);
            }
        }

        [Fact]
        public void CustomStore_OpensABuiltInStoreByItsSystemName()
        {
            string errorMessage = null;
            X509Certificate2 authority = MakeCertificate("Privara Authority", ClientAuthentication);

            // A plain X509Store on the same built-in store must see the certificate added through
            // the custom store; finally removes it again.
            using (var store = new X509PRIVARACustomStore(StoreName.CertificateAuthority, StoreLocation.CurrentUser))
            using (var system = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser))
            {
                Assert.True(store.AddCertificate(authority, ref errorMessage));
                try
                {
                    system.Open(OpenFlags.ReadOnly);
                    Assert.Single(system.Certificates.Find(X509FindType.FindByThumbprint, authority.Thumbprint, false));
                }
                finally
                {
                    store.RemoveCertificate(authority, ref errorMessage);
                }
            }
        }

        [Fact]
        public void ValidateCertificate_BuildsTheChainAndLooksTheSubjectUpInTheStore()
        {
            string errorMessage = null;
            X509Certificate2 stored = MakeCertificate("Privara Stored", ClientAuthentication);
            X509Certificate2 other = MakeCertificate("Privara Other", ClientAuthentication);

            using (var store = new X509PRIVARACustomStore(_storeName, StoreLocation.CurrentUser))
            {
                Assert.True(store.AddCertificate(stored, ref errorMessage));

                // The chain ends at an untrusted self-signed root, so it fails with no flags and
                // passes once an unknown authority is allowed.
                Assert.False(stored.ValidateCertificate(X509VerificationFlags.NoFlag, X509RevocationMode.NoCheck));
                Assert.True(stored.ValidateCertificate(X509VerificationFlags.AllowUnknownCertificateAuthority, X509RevocationMode.NoCheck));
                // Given a store, the subject must also be found there: stored is, other is not.
                Assert.True(stored.ValidateCertificate(X509VerificationFlags.AllowUnknownCertificateAuthority, X509RevocationMode.NoCheck, store));
                Assert.False(other.ValidateCertificate(X509VerificationFlags.AllowUnknownCertificateAuthority, X509RevocationMode.NoCheck, store));
            }
        }
    }
}
