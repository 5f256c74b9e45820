/*
 * VV modes in steps of 500 from a zero base, with Technologic_Preview at 2000.
 */
namespace Core.CompilationMode.Enums
{
    public enum CompilationModeEnumForVV
    {
        VV_RQA_Studio = 0,
        VV = VV_RQA_Studio + 1*500,
        VV_Amass = VV_RQA_Studio + 2*500,
        VV_Technologic_Preview = VV_RQA_Studio + 4*500,
    }
}
