/*
 * Numeric bases for applications that have compilation modes, each given an explicit value.
 */
namespace Core.CompilationMode.Enums
{
    internal enum ApplicationsWithModes
    {
        KM = 0,
        VV = 1,
        RatRhapsody = 2,
        EngineeringStudio = 16
    }
}
