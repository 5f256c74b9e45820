/*
 * Option sets for configuring and filtering services. None sets explicit numbers, so each value is
 * its position starting from 0.
 */
namespace Core.Windows.Service
{
    public enum ServiceStartErrorSeverity
    {
        Normal,
        Severe,
        Critical,
        Ignore
    }

    /// <summary>
    /// Reordering these members changes their numeric values and so any value stored or compared as
    /// a number.
    /// </summary>
    public enum ServiceStartType
    {
        Boot,
        System,
        Auto,
        Demand,
        Disabled
    }

    public enum ServiceState
    {
        Active,
        Inactive,
        All
    }

    public enum ServiceType
    {
        Own,
        Share,
        Kernel,
        Filesys,
        Rec,
        Interact_Type_Own,
        Interact_Type_Share
    }
}
