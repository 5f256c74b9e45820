/*
 * Sets up process-wide hooks once per AppDomain. The static constructor turns on a WPF grid
 * compatibility switch and registers an assembly-resolve handler. Callers invoke the empty
 * Initialize to make sure that constructor has run. A separate call installs a server-certificate
 * validation delegate into the global ServicePointManager; the delegate is built only once and is
 * put back whenever another value has replaced it.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Core.Logging;

namespace Core.Initialization
{
    public static class Initialization
    {
        #region Constructors
        private static RemoteCertificateValidationCallback remoteCertificateValidationCallback = null;
        private static readonly object locker = new object();
        [Obsolete]
        static Initialization()
        {
            #pragma warning disable CS0618 // Type or member is obsolete
            // The switch is set here so it is in place as soon as any member of this class is
            // first used.
            AppContext.SetSwitch("Switch.System.Windows.Controls.Grid.StarDefinitionsCanExceedAvailableSpace", true);
            #pragma warning restore CS0618 // Type or member is obsolete
            SubscribeAssemblyResolve();
        }

        private static void SubscribeAssemblyResolve()
        {
            // Removing the handler before adding it keeps a single registration, so a repeated
            // call never makes the resolver run twice for one failed load.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(PRIVARAOtherVersionAssemblyResolver.ResolvePRIVARAOtherVersionAssembly);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(PRIVARAOtherVersionAssemblyResolver.ResolvePRIVARAOtherVersionAssembly);
        }
        #endregion

        #region methods
        public static void SubscribeServerCertificateValidationCallback(ServerCentificateValidation.ExternalValidationFunction userValidationFunction)
        {
            // Only the first call's userValidationFunction is captured. Once the delegate exists,
            // later calls reuse it and ignore their argument.
            if (remoteCertificateValidationCallback == null)
            {
                lock (locker)
                {
                    if (remoteCertificateValidationCallback == null)
                    {
                        remoteCertificateValidationCallback = delegate (object sender, X509Certificate cert, X509Chain chain,
                       SslPolicyErrors policyErrors)
                        {
                            return ServerCentificateValidation.ValidateRemoteCertificateWithExternalValidation(sender, cert, chain, policyErrors, userValidationFunction);
                        };
                    }
                }
            }
            // Because the check compares against the cached delegate, a callback set by other code
            // is replaced on every call, while a call made with ours already installed changes
            // nothing.
            if (ServicePointManager.ServerCertificateValidationCallback != remoteCertificateValidationCallback)
            {
                lock (locker)
                {
                    if (ServicePointManager.ServerCertificateValidationCallback != remoteCertificateValidationCallback)
                    {
                        ServicePointManager.ServerCertificateValidationCallback = remoteCertificateValidationCallback;
                    }
                }
            }
        }

        public static void Initialize()
        {
            //nothing to do, called MAINLY to call the main
            //static constructor of this module.
            //IMPORTANT: make sure there are no static references here provided by this module
            //to avoid a cascade of initializations for other assemblies (i.e Privara.Initialization calls SetStorage, which is from another assembly)
        }

        public static void EnsureInitializeCurrentUserInformation()
        {
            // The value is discarded; the property is read only so that its getter runs now rather
            // than on first real use.
            var result = Core.Windows.Identity.User.DisplayName;
            return;
        }
        #endregion
    }
}
