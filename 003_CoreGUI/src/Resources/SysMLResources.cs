/*
 * Holds pack URI strings for PNG images of SysML elements, diagrams and relationships compiled
 * into the Core.GUI assembly under Resources/SysML. The class has no methods, and each public
 * static readonly field is one fixed URI with the same prefix. Nothing checks that the files exist
 * when the class initializes, so a wrong path segment shows up only when an image is loaded from
 * it.
 */
namespace Core.GUI.Resources
{
    public static class SysMLResources
    {
        public static readonly string PackToSysMLTrigger_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Trigger_Icon.png";
        /// <summary>
        /// The fields are static readonly rather than const, so they cannot appear as attribute
        /// arguments or switch case labels. The type's initialization, which happens no later than
        /// the first field access, sets every field at once.
        /// </summary>
        public static readonly string PackToSysMLAction_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Action_Icon.png";
        /// <summary>
        /// Turning these strings into System.Uri objects needs the pack scheme registered with the
        /// URI parser. WPF's packaging types register it as they initialize, and BaseResources'
        /// static constructor touches PackUriHelper, which triggers that registration.
        /// </summary>
        public static readonly string PackToSysMLActionInputPin_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ActionInputPin_Icon.png";
        /// <summary>
        /// Field names and file names follow different patterns; ActivityDiagram here loads
        /// Activity_Diagram_Icon.png. Renaming a field never changes which image appears, only the
        /// quoted path does.
        /// </summary>
        public static readonly string PackToSysMLActivityDiagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Activity_Diagram_Icon.png";
        /// <summary>
        /// Activity and ActivityDiagram are separate files, as are other element and diagram pairs
        /// such as Block and BlockDiagram or Package and PackageDiagram, so an element and its
        /// diagram can show different images.
        /// </summary>
        public static readonly string PackToSysMLActivity_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Activity_Icon.png";
        public static readonly string PackToSysMLActivityFinalNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ActivityFinalNode_Icon.png";
        public static readonly string PackToSysMLActivityParameterNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ActivityParameterNode_Icon.png";
        public static readonly string PackToSysMLActor_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Actor_Icon.png";
        /// <summary>
        /// The plain Aggregation, Association and Composition images are distinct from their
        /// Directed variants further down, so updating one of a pair leaves the other as it was.
        /// </summary>
        public static readonly string PackToSysMLAggregation_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Aggregation_Icon.png";
        public static readonly string PackToSysMLAssociation_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Association_Icon.png";
        public static readonly string PackToSysMLBlockDiagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Block_Diagram_Icon.png";
        public static readonly string PackToSysMLBlock_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Block_Icon.png";
        public static readonly string PackToSysMLCentralBufferNod_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/CentralBufferNode_Icon.png";
        public static readonly string PackToSysMLChoicePseudostateNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ChoicePseudostateNode_ICon.png";
        public static readonly string PackToSysMLClass_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Class_Icon.png";
        public static readonly string PackToSysMLCompositeState_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/CompositeState_Icon.png";
        public static readonly string PackToSysMLComposition_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Composition_Icon.png";
        public static readonly string PackToSysMLConnector_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Connector_Icon.png";
        public static readonly string PackToSysMLConstraintBlock_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Constraint_Block_Icon.png";
        public static readonly string PackToSysMLConstraint_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Constraint_Icon.png";
        public static readonly string PackToSysMLConstraintProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ConstraintProperty_Icon.png";
        public static readonly string PackToSysMLControlFlow_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ControlFlow_Icon.png";
        public static readonly string PackToSysMLCreateMessage_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/CreateMessage_Icon.png";
        public static readonly string PackToSysMLDecissionNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/DecissionNode_Icon.png";
        public static readonly string PackToSysMLDeepHistory_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/DeepHistory_Icon.png";
        public static readonly string PackToSysMLDeleteMessage_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/DeleteMessage_Icon.png";
        public static readonly string PackToSysMLDirectedAggregation_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/DirectedAggregation_Icon.png";
        public static readonly string PackToSysMLDirectedAssociation_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/DirectedAssociation_Icon.png";
        public static readonly string PackToSysMLDirectedComposition_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/DirectedComposition_Icon.png";
        public static readonly string PackToSysMLElementImport_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ElementImport_Icon.png";
        public static readonly string PackToSysMLEntryPointPseudostate_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/EntryPointPseudostate_Icon.png";
        public static readonly string PackToSysMLEvent_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Event_Icon.png";
        /// <summary>
        /// ExtendRelationship and ExtendsRelationship differ by one letter yet load two different
        /// files, so a caller must reference the exact field it wants. A typo in a field name fails
        /// at compile time, while one in the path fails only when the image is loaded.
        /// </summary>
        public static readonly string PackToSysMLExtendRelationship_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ExtendRelationship_Icon.png";
        public static readonly string PackToSysMLExtendsRelationship_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ExtendsRelationship_Icon.png";
        public static readonly string PackToSysMLFlowFinalNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/FlowFinalNode_Icon.png";
        public static readonly string PackToSysMLFlowProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/FlowProperty_Icon.png";
        public static readonly string PackToSysMLFolder_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Folder_Icon.png";
        public static readonly string PackToSysMLForkNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ForkNode_Icon.png";
        public static readonly string PackToSysMLForlPseudostate_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ForlPseudostate_Icon.png";
        public static readonly string PackToSysMLGeneralization_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Generalization_Icon.png";
        /// <summary>
        /// Several names keep underscores inside the element name, as Initial_Pseudostate and
        /// Instance_Specification do here, and the file names use the same spelling. Code that
        /// builds these names by joining words would not reproduce them.
        /// </summary>
        public static readonly string PackToSysMLInitial_Pseudostate_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Initial_Pseudostate_Icon.png";
        public static readonly string PackToSysMLInputPin_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/InputPin_Icon.png";
        public static readonly string PackToSysMLInstance_Specification_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Instance_Specification_Icon.png";
        public static readonly string PackToSysMLInteraction_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Interaction_Icon.png";
        public static readonly string PackToSysMLInternalBlock_Diagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/InternalBlock_Diagram_Icon.png";
        public static readonly string PackToSysMLJoinNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/JoinNode_Icon.png";
        public static readonly string PackToSysMLJoinPseudostate_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/JoinPseudostate_Icon.png";
        public static readonly string PackToSysMLJunction_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Junction_Icon.png";
        public static readonly string PackToSysMLLifeline_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Lifeline_Icon.png";
        public static readonly string PackToSysMLMergeNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/MergeNode_Icon.png";
        public static readonly string PackToSysMLObjectFlow_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ObjectFlow_Icon.png";
        public static readonly string PackToSysMLOrthogonal_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Orthogonal_Icon.png";
        public static readonly string PackToSysMLOutputPin_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/OutputPin_Icon.png";
        public static readonly string PackToSysMLPackage_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Package_Icon.png";
        public static readonly string PackToSysMLPackageDiagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/PackageDiagram_Icon.png";
        public static readonly string PackToSysMLPackageImport_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/PackageImport_Icon.png";
        public static readonly string PackToSysMLParameter_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Parameter_Icon.png";
        public static readonly string PackToSysMLPart_Property_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Part_Property_Icon.png";
        public static readonly string PackToSysMLPort_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Port_Icon.png";
        public static readonly string PackToSysMLProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Property_Icon.png";
        public static readonly string PackToSysMLReferenceProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ReferenceProperty_Icon.png";
        public static readonly string PackToSysMLRegion_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Region_Icon.png";
        /// <summary>
        /// This entry has no _Icon suffix in either the field name or the file name, so a lookup
        /// that appends _Icon to a name would not reach it.
        /// </summary>
        public static readonly string PackToSysMLrelationsIcon = "pack://application:,,,/Core.GUI;component/Resources/SysML/relationsIcon.png";
        /// <summary>
        /// The message images are spread over separately named fields: CreateMessage and
        /// DeleteMessage above, Reply_Message and SynchCall_Message here, with underscores only in
        /// the last two. When changing them, search for Message rather than a single naming
        /// pattern.
        /// </summary>
        public static readonly string PackToSysMLReply_Message_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Reply_Message_Icon.png";
        public static readonly string PackToSysMLSequence_Diagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Sequence_Diagram_Icon.png";
        public static readonly string PackToSysMLShallowHistory_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ShallowHistory_Icon.png";
        public static readonly string PackToSysMLSignal_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Signal_Icon.png";
        public static readonly string PackToSysMLSimpleAssociation_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/SimpleAssociation_Icon.png";
        public static readonly string PackToSysMLState_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/State_Icon.png";
        public static readonly string PackToSysMLStateMachine_Diagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/StateMachine_Diagram_Icon.png";
        public static readonly string PackToSysMLStateMachine_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/StateMachine_Icon.png";
        public static readonly string PackToSysMLSynchCall_Message_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/SynchCall_Message_Icon.png";
        /// <summary>
        /// The pseudostate images are spread through the list by name, among them
        /// EntryPointPseudostate, Initial_Pseudostate, JoinPseudostate and TerminatePseudostate.
        /// Find them by searching for Pseudostate rather than relying on adjacency.
        /// </summary>
        public static readonly string PackToSysMLTerminatePseudostate_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/TerminatePseudostate_Icon.png";
        public static readonly string PackToSysMLTransition_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Transition_Icon.png";
        public static readonly string PackToSysMLUseCase_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/UseCase_Icon.png";
        public static readonly string PackToSysMLUseCaseDiagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/UseCaseDiagram_Icon.png";
        public static readonly string PackToSysMLValuePin_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ValuePin_Icon.png";
        public static readonly string PackToSysMLValueProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ValueProperty_Icon.png";
        /// <summary>
        /// From here on the entries are no longer in alphabetical order. Position has no effect,
        /// since each field is read by name and none depends on another's value.
        /// </summary>
        public static readonly string PackToSysMLInterfaceRealization_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/InterfaceRealization_Icon.png";
        public static readonly string PackToSysMLInterface_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Interface_Icon.png";
        public static readonly string PackToSysMLElementValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/ElementValue_Icon.png";
        /// <summary>
        /// Dependency, Abstraction and Usage each have their own file. A new entry can go anywhere
        /// in the class as another static readonly string with the same prefix.
        /// </summary>
        public static readonly string PackToSysMLDependency_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Dependency_Icon.png";
        public static readonly string PackToSysMLAbstraction_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Abstraction_Icon.png";
        public static readonly string PackToSysMLRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Requirement_Icon.png";
        public static readonly string PackToSysMLUsage_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Usage_Icon.png";
        public static readonly string PackToSysMLSwimlane_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/Swimlane_Icon.png";
        /// <summary>
        /// Adding an image needs both a field here and a resource at the matching path in the
        /// Core.GUI assembly. The field alone compiles but yields a URI that fails when loaded.
        /// </summary>
        public static readonly string PackToSysMLStructuredActivityNode_Icon = "pack://application:,,,/Core.GUI;component/Resources/SysML/StructuredActivityNode_Icon.png";
    }
}
