/*
 * Numeric identifiers for the suite's applications, fixed explicitly from 0 to 8.
 */
using System;

namespace Core.Enums
{
    /// <summary>
    /// Marks the enum as CLS-compliant. An int-based enum meets that.
    /// </summary>
    [CLSCompliant(true)]
    public enum RQSApp
    {
        KM = 0,
        RQA = 1,
        RAT = 2,
        RQSServer = 3,
        SIP = 4,
        BatchProccess = 5,
        VV = 6,
        EngineeringStudio = 7,
        TRACEABILITYStudio = 8
    }
}
