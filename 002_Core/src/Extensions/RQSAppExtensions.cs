/*
 * Maps RQSApp values to product display names from the NamesOfProducts resources. It also lists
 * every RQSApp value, and after the first call it keeps that list in a static field.
 */
using Core.Enums;
using Core.Properties;
using SRL.Utils;
using System;
using System.Collections.Generic;

namespace Core.Extensions
{
    public static class RQSAppExtensions
    {
        /// <summary>
        /// Filled once when first needed. Every caller gets the same list instance, so a change
        /// made by one caller is seen by all later ones.
        /// </summary>
        private static List<RQSApp> apps;

        public static string GetRQSAppName(this RQSApp app)
        {
            switch (app)
            {
                case RQSApp.KM:
                    return NamesOfProducts.KM;

                case RQSApp.RAT:
                    return NamesOfProducts.RAT;

                case RQSApp.RQA:
                    return NamesOfProducts.RQA;

                case RQSApp.SIP:
                    // SIP, RQSServer and BatchProccess map to resource entries whose names differ
                    // from the enum member.
                    return NamesOfProducts.INTEROPERABILITYStudio;

                case RQSApp.RQSServer:
                    return NamesOfProducts.SESServer;

                case RQSApp.BatchProccess:
                    return NamesOfProducts.SESBatch;

                case RQSApp.VV:
                    return NamesOfProducts.VV;

                case RQSApp.EngineeringStudio:
                    return NamesOfProducts.EngineeringStudio;

                case RQSApp.TRACEABILITYStudio:
                    return NamesOfProducts.TRACEABILITYStudio;

                default:
                    // Values without a case fall back to the enum's own name, or to its number if
                    // the value is undefined.
                    return app.ToString();
            }
        }

        public static List<RQSApp> GetRQSApps()
        {
            if (apps == null)
            {
                apps = new List<RQSApp>();
                foreach (object app in Enum.GetValues(typeof(RQSApp)))
                {
                    // Each boxed value passes through Int32 to become an RQSApp.
                    apps.Add((RQSApp)Convert.ToInt32(app));
                }
            }

            return apps;
        }
    }
}
