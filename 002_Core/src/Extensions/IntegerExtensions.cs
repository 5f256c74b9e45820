/*
 * Holds two integer helpers. One reports whether any active TCP listener already uses a port and
 * sets a resource message when one does. The other gives one integer as a percentage of another,
 * rounded or truncated.
 */
using Core.Properties;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Resources;
using System.ServiceProcess;

namespace Core.Extensions
{
    public static class IntegerExtensions
    {
        public static bool IsPortFreeToListen(this int port, ref string errorMessage)
        {            
            errorMessage = string.Empty;

            var activeTcpListeners = IPGlobalProperties.GetIPGlobalProperties()?.GetActiveTcpListeners();

            // If the listener list cannot be read (null), the port is also reported as
            // unavailable.
            var isAvailable = activeTcpListeners != null && !activeTcpListeners.Any(tcpi => tcpi.Port == port);

            if (!isAvailable)
            {
                errorMessage = Resources.PortAlreadyInUse;
            }
            
            return isAvailable;
        }

        public static double PercentageAbsolute(this int relative, int absolute, int decimals = 2, bool truncate = false)
        {
            var percentage = double.NaN;

            // A zero denominator returns NaN.
            if (absolute != 0)
            {
                // Signs are dropped, so -1 of 4 gives 25.
                relative = Math.Abs(relative);
                absolute = Math.Abs(absolute);

                double fullPercentage = ((double)relative / absolute) * 100;

                // For 2 of 3 with 2 decimals: truncating gives Truncate(20000/3 = 6666.6…)/100 =
                // 66.66, and rounding gives 66.67.
                percentage = truncate ? Math.Truncate(relative * 100d * Math.Pow(10, decimals) / absolute) / Math.Pow(10, decimals) : Math.Round(fullPercentage, decimals, MidpointRounding.AwayFromZero);
            }

            return percentage;
        }
    }
}
