/*
 * KM modes, each built as the KM application base plus a multiple of 1000.
 */
namespace Core.CompilationMode.Enums
{
    public enum CompilationModeEnumForKM
    {
        KM = (int)ApplicationsWithModes.KM,
        /// <summary>
        /// With a base of 0 the values are 0, 1000, 2000 and so on, up to SVA at 7000.
        /// </summary>
        KM_Torvario = (int)ApplicationsWithModes.KM + 1*1000,
        KM_ZALDATIX = (int)ApplicationsWithModes.KM + 2*1000,
        KM_R_Plus = (int)ApplicationsWithModes.KM + 3*1000,
        KM_Technologic_Preview = (int)ApplicationsWithModes.KM + 4*1000,
        KM_RALSAREN = (int)ApplicationsWithModes.KM + 5*1000,
        KM_ReadOnly = (int)ApplicationsWithModes.KM + 6*1000,
        SVA = (int)ApplicationsWithModes.KM + 7*1000,
    }
}
