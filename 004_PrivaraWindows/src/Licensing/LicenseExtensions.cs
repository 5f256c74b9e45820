/*
 * Decides whether a license's borrow end or expiration is close enough to warn about, shows a WPF
 * message box with a don't-show-again checkbox when it is, and returns the date it checked. The
 * three shorter overloads forward to the four-argument one, filling in an empty product name or
 * discarding messageShown. A non-null BorrowEnd takes precedence: Expiration is only examined when
 * BorrowEnd is null, so a borrow ending in ten days yields no message even if Expiration has
 * already passed. The chosen message is a format string filled with the date and time, plus the
 * display name for token licenses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Privara.Licensing.UI;

namespace Privara.Windows.Licensing
{
    public static class LicenseExtensions
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static DateTime? ShowBorrowOrExpirationMessage(this LicenseLevel licenseLevel, out bool userSetDontAskAgain)
        {
            // An empty product name makes the dialog title fall back to the application's product
            // name.
            return licenseLevel.ShowBorrowOrExpirationMessage(string.Empty, out userSetDontAskAgain);
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static DateTime? ShowBorrowOrExpirationMessage(this LicenseLevel licenseLevel, string productName, out bool userSetDontAskAgain)
        {
            return licenseLevel.ShowBorrowOrExpirationMessage(productName, out userSetDontAskAgain, out bool _);
        }
        
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static DateTime? ShowBorrowOrExpirationMessage(this LicenseLevel licenseLevel, out bool userSetDontAskAgain, out bool messageShown)
        {
            return licenseLevel.ShowBorrowOrExpirationMessage(string.Empty, out userSetDontAskAgain, out messageShown);
        }




        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static DateTime? ShowBorrowOrExpirationMessage(this LicenseLevel licenseLevel, string productName, out bool userSetDontAskAgain, out bool messageShown)
        {
            string message = string.Empty;
            // Stays false unless the dialog is shown and reports its checkbox ticked.
            userSetDontAskAgain = false;
            var expiration = licenseLevel.BorrowEnd;
            if (expiration != null)
            {
                // Borrow days are measured from the current time, so fractions count: an end 4.5
                // days away gives 4.5, which falls inside the 5-day warning window.
                var diff = expiration.Value.Subtract(DateTime.Now);
                var days = diff.TotalDays;
                if (days <= 0)
                {
                    message = UI.Messages.LICENSE_BORROW_EXPIRED_FORMAT;
                }
                else if (days <= 5)
                {
                    message = UI.Messages.LICENSE_BORROW_WILL_EXPIRE_FORMAT;
                }
            }
            else
            {
                expiration = licenseLevel.Expiration;
                if (expiration != null)
                {
                    // Expiration is measured from midnight today rather than from now, with a
                    // 15-day window; an expiration 20 days away shows nothing but is still
                    // returned.
                    var diff = expiration.Value.Subtract(DateTime.Today);
                    var days = diff.TotalDays;
                    if (days <= 0)
                    {
                        if (Privara.Licensing.v27.PrivaraLicenses.Licenses.IsTokenLicense(licenseLevel.Key))
                        {
                            message = UI.Messages.TOKEN_EXPIRATION_REACHED_FORMAT;
                        }
                        else
                        {
                            message = UI.Messages.LICENSE_EXPIRATION_REACHED_FORMAT;
                        }
                    }
                    else if (days <= 15)
                    {
                        if(Privara.Licensing.v27.PrivaraLicenses.Licenses.IsTokenLicense(licenseLevel.Key))
                        {
                            message = UI.Messages.TOKEN_WILL_EXPIRE_FORMAT;
                        }
                        else
                        {
                            message = UI.Messages.LICENSE_WILL_EXPIRE_FORMAT;
                        }
                    }
                }
            }
            messageShown = false;
            if (!string.IsNullOrWhiteSpace(message))
            {
                if(Privara.Licensing.v27.PrivaraLicenses.Licenses.IsTokenLicense(licenseLevel.Key))
                {
                    // expiration is non-null here because a message is only set inside the null
                    // checks above. Token formats receive the display name and the date-time text
                    // as two arguments, license formats only the date-time text.
                    message = string.Format(message, licenseLevel.DisplayName, expiration.Value.ToShortDateString() + " " + expiration.Value.ToShortTimeString());
                }
                else
                {
                    message = string.Format(message, expiration.Value.ToShortDateString() + " " + expiration.Value.ToShortTimeString());
                }

                var prodName = System.Windows.Forms.Application.ProductName;
                if (!string.IsNullOrWhiteSpace(productName))
                {
                    prodName = productName;
                }

                //User can do a don't show this message again
                CheckMessageBoxWindow.Show(prodName, message, false, UI.Messages.DONT_SHOW_THIS_MESSAGE_AGAIN, MessageBoxImage.Information, MessageBoxButton.OK, out userSetDontAskAgain);
                messageShown = true;
            }

            // Returns BorrowEnd when it is set, otherwise Expiration, whether or not a message was
            // shown; null when neither is set.
            return expiration;
        }
    }
}
