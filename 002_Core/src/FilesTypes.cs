/*
 * Shared severity enums and one global holder for an application model object.
 */
namespace Core
{
    public enum OperationTypeCode
    {
        Info,
        Warn,
        Error
    }

    public enum SeverityType
    {
        Info,
        Warning,
        Error
    }

    public static class SESContext 
    {
        /// <summary>
        /// Process-wide mutable static typed as object. Callers must cast it, and any thread sees
        /// the same value.
        /// </summary>
        public static object MainDatabaseManagerBasedApplicationModel;
    }
}
