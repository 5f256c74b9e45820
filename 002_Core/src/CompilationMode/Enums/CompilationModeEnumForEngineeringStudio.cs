/*
 * Engineering Studio modes: the base 1, TechnologicalPreview 101, Lector 201,
 * LectorAndTechnologicalPreview 202 and Full 203.
 */
namespace Core.CompilationMode.Enums
{
    public enum CompilationModeEnumForEngineeringStudio
    {
        EngineeringStudio = 1,
        EngineeringStudio_TechnologicalPreview = EngineeringStudio + 100,
        EngineeringStudio_Lector = EngineeringStudio + 200,
        EngineeringStudio_LectorAndTechnologicalPreview = EngineeringStudio_Lector + 1,
        EngineeringStudio_Full = EngineeringStudio_LectorAndTechnologicalPreview + 1
    }
}
