/*
 * Decides whether a failed connection was caused by an SSL/TLS problem and, if so, asks the user
 * whether to trust the server's host. CheckUriTrust filters the exception. TrustInUri then asks a
 * Yes/No/Cancel question, records a Yes for the session, and optionally saves it to a file through
 * ServerCentificateValidation. Only after a Yes does CheckUriTrust rerun the caller's action. The
 * SSL/TLS match is a plain substring test on exception messages.
 */
using System;
using System.Windows;
using Core.GUI.Properties;
using Core.Utils;

namespace Core.GUI.UriTrustChecker
{
    public static class UriTrustChecker
    {
        private const string SslTlsError = "SSL/TLS";

        /// <summary>
        /// ex must be exactly of type T, because a subclass fails the GetType test. Somewhere in ex
        /// or its inner chain there must also be an exception exactly of type U whose message
        /// contains SSL/TLS. The server string must then parse as a relative or absolute URI before
        /// the prompt appears.
        /// </summary>
        public static bool CheckUriTrust<T, U>(string server, Exception ex, Action tryAgainFunction) where T : Exception where U : Exception
        {
            bool trustValidationSucceeded = false;
            if (ex != null && ex.GetType() == typeof(T) && ContainsSslTlsError<U>(ex) && Uri.TryCreate(server, UriKind.RelativeOrAbsolute, out Uri uri))
            {
                bool? dialogSucceed = TrustInUri(uri);
                if (dialogSucceed.GetValueOrDefault(false))
                {
                    trustValidationSucceeded = true;
                    // The retry runs synchronously before the method returns, so an exception from
                    // it propagates out. True is returned only when the retry completes.
                    tryAgainFunction?.Invoke();
                }
            }
            return trustValidationSucceeded;
        }

        /// <summary>
        /// This follows the same flow as the two-type overload, but the inner chain is searched by
        /// message alone, whatever the exception types.
        /// </summary>
        public static bool CheckUriTrust<T>(string server, Exception ex, Action tryAgainFunction) where T : Exception
        {
            bool trustValidationSucceeded = false;
            if (ex != null && ex.GetType() == typeof(T) && ContainsSslTlsError(ex) && Uri.TryCreate(server, UriKind.RelativeOrAbsolute, out Uri uri))
            {
                bool? dialogSucceed = TrustInUri(uri);
                if (dialogSucceed.GetValueOrDefault(false))
                {
                    trustValidationSucceeded = true;
                    tryAgainFunction?.Invoke();
                }
            }
            return trustValidationSucceeded;
        }

        /// <summary>
        /// Returns null when uri is null, cannot be made absolute, or the answer is Cancel. Returns
        /// false for No and true for Yes; in the Yes case the host stays trusted for the session
        /// even if saving it fails.
        /// </summary>
        public static bool? TrustInUri(Uri uri)
        {
            bool? trustUri = default;
            if (uri != null && !uri.IsAbsoluteUri)
            {
                uri = Uri.TryCreate(Uri.UriSchemeHttps + Uri.SchemeDelimiter + uri.OriginalString, UriKind.Absolute, out Uri absoluteUri) ? absoluteUri : null;
            }
            if (uri != null)
            {
                MessageBoxResult result = Messenger.ShowMessage(
                    owner: null,
                    message: string.Format(Properties.Resources.Trust_Certificate_Uri_Question_Format, uri.DnsSafeHost),
                    caption: AppNameUtils.CurrentExeTitle,
                    MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question,
                    MessageBoxResult.Cancel);
                if (result != MessageBoxResult.Cancel)
                {
                    trustUri = result == MessageBoxResult.Yes;
                    if (trustUri.GetValueOrDefault(false))
                    {
                        // The host is added to the session before the second question, so
                        // answering No there still leaves the session trust in place.
                        ServerCentificateValidation.AddTrustedUriToSession(uri);
                        result = Messenger.ShowMessage(
                            owner: null,
                            message: string.Format(Properties.Resources.Remember_Trust_Uri_ForFutureSessions_Question_Format, uri.DnsSafeHost),
                            caption: AppNameUtils.CurrentExeTitle,
                            MessageBoxButton.YesNo,
                            messageBoxImage: MessageBoxImage.Question,
                            defaultResult: MessageBoxResult.No);
                        if (result == MessageBoxResult.Yes)
                        {
                            string errorMessage = string.Empty;
                            ServerCentificateValidation.AddTrustedUriToFile(uri, ref errorMessage);
                            if (!string.IsNullOrWhiteSpace(errorMessage))
                            {
                                // A failed save only shows a warning; trustUri stays true.
                                Messenger.ShowMessage(owner: null, message: errorMessage, caption: AppNameUtils.CurrentExeTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }
                }
            }
            return trustUri;
        }

        private static bool ContainsSslTlsError(Exception ex)
        {
            bool result = false;
            while (ex != null && !result)
            {
                // Walks ex and then each InnerException, stopping at the first message that
                // contains SSL/TLS. String.Contains compares ordinally and is case-sensitive.
                result = ex.Message.Contains(SslTlsError);
                ex = !result ? ex.InnerException : null;
            }
            return result;
        }

        private static bool ContainsSslTlsError<T>(Exception ex) where T : Exception
        {
            bool result = false;
            while (ex != null && !result)
            {
                // Here the exception must also be exactly of type T, so a matching message on
                // another type moves on to the next inner exception.
                result = ex.GetType() == typeof(T) && ex.Message.Contains(SslTlsError);
                ex = !result ? ex.InnerException : null;
            }
            return result;
        }
    }
}
