/*
 * Holds pack URIs, as static strings, for PNG images placed in the Core.GUI assembly under
 * Resources/Visio. Every value has the same shape: the pack scheme with the application authority,
 * an assembly-qualified component path, the Visio folder and a file name that the field name
 * mirrors. Nothing here loads or checks an image. Resolution happens only where a caller turns a
 * string into a URI, so a path that names no packed file fails at that moment and not at build
 * time.
 */
namespace Core.GUI.Resources
{
  /// <summary>
  /// The class is static and holds no state beyond these fields, which the type initializer sets
  /// once, on the first access to any member. Because the fields are static readonly rather than
  /// const, callers in other assemblies read the value at run time, so a changed path takes effect
  /// without recompiling them.
  /// </summary>
  public static class VisioResources
  {
    public static readonly string PackTo16_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/16-PointStar_Icon.png";
    public static readonly string PackTo24_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/24-PointStar_Icon.png";
    public static readonly string PackTo32_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/32-PointStar_Icon.png";
    /// <summary>
    /// The star fields follow text order rather than numeric order, so "16", "24" and "32" come
    /// before "4". Order has no effect, since each field is read by name.
    /// </summary>
    public static readonly string PackTo4_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/4-PointStar_Icon.png";
    public static readonly string PackTo5_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/5-PointStar_Icon.png";
    public static readonly string PackTo6_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/6-PointStar_Icon.png";
    public static readonly string PackTo7_PointStar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/7-PointStar_Icon.png";
    /// <summary>
    /// From here to the triangle the entries run alphabetically by file name. Each field name is
    /// "PackTo" plus the file name without its extension, with any hyphen changed to an underscore,
    /// because a C# identifier cannot hold a hyphen.
    /// </summary>
    public static readonly string PackToCan_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Can_Icon.png";
    public static readonly string PackToCenterDragCircle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/CenterDragCircle_Icon.png";
    public static readonly string PackToChevron_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Chevron_Icon.png";
    public static readonly string PackToCircle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Circle_Icon.png";
    public static readonly string PackToCross_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Cross_Icon.png";
    public static readonly string PackToCube_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Cube_Icon.png";
    public static readonly string PackToDecagon_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Decagon_Icon.png";
    public static readonly string PackToDiagonalShape_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/DiagonalShape_Icon.png";
    public static readonly string PackToDiamond_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Diamond_Icon.png";
    public static readonly string PackToDonut_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Donut_Icon.png";
    public static readonly string PackToEllipse_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Ellipse_Icon.png";
    public static readonly string PackToFrame_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Frame_Icon.png";
    public static readonly string PackToFrameCorner_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/FrameCorner_Icon.png";
    public static readonly string PackToHeptagon_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Heptagon_Icon.png";
    public static readonly string PackToHexagon_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Hexagon_Icon.png";
    /// <summary>
    /// Left and right variants are separate files with separate fields; renaming one file on disk
    /// needs the matching string changed here, or that URI stops resolving.
    /// </summary>
    public static readonly string PackToLeftBrace_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/LeftBrace_Icon.png";
    public static readonly string PackToLeftParenthesis_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/LeftParenthesis_Icon.png";
    public static readonly string PackToLShape_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/LShape_Icon.png";
    public static readonly string PackToNoSymbol_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/NoSymbol_Icon.png";
    public static readonly string PackToOctagon_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Octagon_Icon.png";
    public static readonly string PackToParallelogram_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Parallelogram_Icon.png";
    public static readonly string PackToPentagon_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Pentagon_Icon.png";
    public static readonly string PackToPlaque_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Plaque_Icon.png";
    public static readonly string PackToRectangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Rectangle_Icon.png";
    public static readonly string PackToRightBrace_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/RightBrace_Icon.png";
    public static readonly string PackToRightParenthesis_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/RightParenthesis_Icon.png";
    public static readonly string PackToRightTriangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/RightTriangle_Icon.png";
    public static readonly string PackToRoundDiagonalRectangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/RoundDiagonalRectangle_Icon.png";
    public static readonly string PackToRoundedRectangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/RoundedRectangle_Icon.png";
    public static readonly string PackToRoundSameSideCornerRectangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/RoundSameSideCornerRectangle_Icon.png";
    public static readonly string PackToSingleRoundCornerRectangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SingleRoundCornerRectangle_Icon.png";
    public static readonly string PackToSingleSnipCorner_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SingleSnipCorner_Icon.png";
    /// <summary>
    /// This file name has no "_Icon" suffix, and neither does the field, so the rule of mirroring
    /// the file name still holds; changing the suffix on only one side would break the match
    /// between field and file.
    /// </summary>
    public static readonly string PackToSnipAndRoundRectangle = "pack://application:,,,/Core.GUI;component/Resources/Visio/SnipAndRoundRectangle.png";
    public static readonly string PackToSnipAndRoundSingle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SnipAndRoundSingle_Icon.png";
    public static readonly string PackToSnipCornerRectangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SnipCornerRectangle_Icon.png";
    public static readonly string PackToSnipDiagonal_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SnipDiagonal_Icon.png";
    public static readonly string PackToSnipSameSideCorner_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SnipSameSideCorner_Icon.png";
    public static readonly string PackToSquare_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Square_Icon.png";
    public static readonly string PackToTrapezoid_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Trapezoid_Icon.png";
    public static readonly string PackToTriangle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Triangle_Icon.png";
    /// <summary>
    /// A second alphabetical run starts here. Worked example of the naming rule: the file
    /// "1-Ddouble_Icon.png" gives the field PackTo1_Ddouble_Icon, where "1-" became "1_".
    /// </summary>
    public static readonly string PackTo1_Ddouble_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/1-Ddouble_Icon.png";
    public static readonly string PackTo1_Dsingle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/1-Dsingle_Icon.png";
    public static readonly string PackTo1_DsingleOpen_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/1-DsingleOpen_Icon.png";
    public static readonly string PackTo2_Ddouble_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/2-Ddouble_Icon.png";
    public static readonly string PackTo2_Dsingle_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/2-Dsingle_Icon.png";
    public static readonly string PackTo2_DsingleOpen_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/2-DsingleOpen_Icon.png";
    public static readonly string PackTo3_Dbox_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/3-Dbox_Icon.png";
    public static readonly string PackToArcedArrow_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/ArcedArrow_Icon.png";
    public static readonly string PackToArrowBox_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/ArrowBox_Icon.png";
    /// <summary>
    /// Same rule inside a name: "Auto-heightBox_Icon.png" gives PackToAuto_heightBox_Icon, so only
    /// the hyphen changes and the case stays as in the file.
    /// </summary>
    public static readonly string PackToAuto_heightBox_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Auto-heightBox_Icon.png";
    public static readonly string PackToAuto_sizeBox_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Auto-sizeBox_Icon.png";
    public static readonly string PackToBox_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Box_Icon.png";
    public static readonly string PackToButton_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Button_Icon.png";
    /// <summary>
    /// The concentric entries form a numbered set, one file per layer plus the centre, each with
    /// its own field; adding a layer means adding both the PNG and a field here.
    /// </summary>
    public static readonly string PackToConcentricCentre_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/ConcentricCentre_Icon.png";
    public static readonly string PackToConcentricLayer1_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/ConcentricLayer1_Icon.png";
    public static readonly string PackToConcentricLayer2_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/ConcentricLayer2_Icon.png";
    public static readonly string PackToConcentricLayer3_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/ConcentricLayer3_Icon.png";
    public static readonly string PackToDot_Arrow_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Dot_Arrow_Icon.png";
    public static readonly string PackToDottedLine_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/DottedLine_Icon.png";
    public static readonly string PackToDoubleArrowHead_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/DoubleArrowHead_Icon.png";
    public static readonly string PackToDoubleTree_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/DoubleTree_Icon.png";
    public static readonly string PackToDoubleTreeSloped_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/DoubleTreeSloped_Icon.png";
    public static readonly string PackToDoubleTreeSquare_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/DoubleTreeSquare_Icon.png";
    /// <summary>
    /// The spelling in each string must match the file packed into the assembly, whatever the
    /// spelling; the field name copies it too, so any code or markup that refers to these fields by
    /// name would need the same change if either were renamed.
    /// </summary>
    public static readonly string PackToLineCurveConector_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/LineCurveConector_Icon.png";
    public static readonly string PackToMId_Arrow_Dotted_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/MId_Arrow_Dotted_Icon.png";
    public static readonly string PackToMIdArrow_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/MIdArrow_Icon.png";
    public static readonly string PackToMultiTreeSloped_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/MultiTreeSloped_Icon.png";
    public static readonly string PackToMultiTreeSquared_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/MultiTreeSquared_Icon.png";
    public static readonly string PackToOpenClosedBar_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/OpenClosedBar_Icon.png";
    /// <summary>
    /// Four numbered partial layers, each pointing at its own PNG in the same folder, following the
    /// same layout as the concentric set above.
    /// </summary>
    public static readonly string PackToPartialLayer1_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/PartialLayer1_Icon.png";
    public static readonly string PackToPartialLayer2_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/PartialLayer2_Icon.png";
    public static readonly string PackToPartialLayer3_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/PartialLayer3_Icon.png";
    public static readonly string PackToPartialLayer4_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/PartialLayer4_Icon.png";
    public static readonly string PackToSingleArrowHead_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SingleArrowHead_Icon.png";
    /// <summary>
    /// A third run starts here with no alphabetical order across it. As everywhere in this class,
    /// only the string values affect what loads, while the order and grouping of the fields do not.
    /// </summary>
    public static readonly string PackToChoice_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Choice_Icon.png";
    public static readonly string PackToCompositeState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/CompositeState_Icon.png";
    public static readonly string PackToState_with_Internal_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/State_with_Internal_Icon.png";
    public static readonly string PackToSubmachineState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/SubmachineState_Icon.png";
    public static readonly string PackToState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/State_Icon.png";
    public static readonly string PackToNote_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/Note_Icon.png";
    /// <summary>
    /// The last two entries follow the same pattern: "PackTo" plus the file name without ".png",
    /// pointing into the same Resources/Visio folder of Core.GUI.
    /// </summary>
    public static readonly string PackToInitialState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/InitialState_Icon.png";
    public static readonly string PackToFinalState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Visio/FinalState_Icon.png";
  }
}
