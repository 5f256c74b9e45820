/*
 * The test covers cases where CheckUriTrust must return false and must never run the retry action
 * it is given.
 */
using System;
using System.IO;
using Xunit;

namespace Core.GUI.Tests
{
    public class UriTrustCheckerTests
    {
        [Fact]
        public void CheckUriTrust_NeitherPromptsNorRetriesForOtherErrors()
        {
            bool retried = false;
            Action retry = () => retried = true;

            // The exception is a plain Exception rather than the generic type, so the "SSL/TLS"
            // text alone does not qualify it.
            Assert.False(UriTrustChecker.UriTrustChecker.CheckUriTrust<InvalidOperationException>("https://server", new Exception("SSL/TLS"), retry));
            // The type matches, but the message has no SSL/TLS text.
            Assert.False(UriTrustChecker.UriTrustChecker.CheckUriTrust<InvalidOperationException>("https://server", new InvalidOperationException("timeout"), retry));
            // The outer type matches the first type argument, but the inner exception is a plain
            // Exception and not an IOException.
            Assert.False(UriTrustChecker.UriTrustChecker.CheckUriTrust<InvalidOperationException, IOException>("https://server", new InvalidOperationException("failed", new Exception("SSL/TLS")), retry));
            Assert.False(retried);
        }
    }
}
