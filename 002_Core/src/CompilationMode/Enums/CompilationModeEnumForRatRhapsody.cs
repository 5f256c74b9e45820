/*
 * RatRhapsody modes, with PnG placed 1000 above the base of 0.
 */
namespace Core.CompilationMode.Enums
{
    public enum CompilationModeEnumForRatRhapsody
    {
        RatRhapsody = 0,
        RatRhapsodyPnG = RatRhapsody + 1*1000,
    }
}
