/*
 * Holds WPF pack URI strings, one per icon image, for the model element kinds and packages shown
 * in the GUI. Each value names a PNG compiled into the Core.GUI assembly under Resources/Arcadia,
 * so code that builds an ImageSource or binds an icon reads these fields instead of repeating the
 * path. Nothing here loads or checks an image. The strings are plain data, and a wrong path only
 * shows up when the URI is resolved. Several fields name files whose names differ from the field
 * name, so search by file name when replacing an image.
 */
using System;

namespace Core.GUI.Resources
{
    /// <summary>
    /// Every member is a static readonly string set by the static initializer, so all values are
    /// ready on first access and can be referenced from XAML through x:Static as well as from code.
    /// Because they are readonly fields rather than const, callers read the value at run time, and
    /// a changed path does not require recompiling the assemblies that use it.
    /// </summary>
    public static class ArcadiaResources
    {
        /// <summary>
        /// In the pack URI, application:,,, is the application authority with commas standing in
        /// for slashes, Core.GUI is the short name of the assembly that holds the image, and the
        /// part after component/ is the image's path inside that project. The PNG must be included
        /// in the Core.GUI project with the Resource build action. Otherwise resolving the URI, for
        /// example through a BitmapImage, fails when the image is first requested, not when this
        /// field is set.
        /// </summary>
        public static readonly string PackToArcadiaOperationalActivityPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/OperationalActivityPkg.png";
        /// <summary>
        /// Like the field above, every package value through ConfigurationItemPkg names a file
        /// equal to the field name with the PackToArcadia prefix and the _Icon suffix removed,
        /// apart from the one case noted below.
        /// </summary>
        public static readonly string PackToArcadiaOperationalCapabilityPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/OperationalCapabilityPkg.png";
        public static readonly string PackToArcadiaInterfacePkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/InterfacePkg.png";
        public static readonly string PackToArcadiaDataPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/DataPkg.png";
        public static readonly string PackToArcadiaRolePkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/RolePkg.png";
        public static readonly string PackToArcadiaEntityPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EntityPkg.png";
        public static readonly string PackToArcadiaSystemFunctionPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemFunctionPkg.png";
        public static readonly string PackToArcadiaCapabilityPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/CapabilityPkg.png";
        /// <summary>
        /// Unlike its neighbours, this value names EntityPkg.png, the same file as the EntityPkg
        /// field above. Both keys therefore show one image, and replacing that file changes both. A
        /// separate image needs a new file and an edited path here.
        /// </summary>
        public static readonly string PackToArcadiaSystemComponentPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EntityPkg.png";
        public static readonly string PackToArcadiaMissionPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/MissionPkg.png";
        public static readonly string PackToArcadiaLogicalFunctionPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LogicalFunctionPkg.png";
        public static readonly string PackToArcadiaCapabilityRealizationPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/CapabilityRealizationPkg.png";
        public static readonly string PackToArcadiaLogicalComponentPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LogicalComponentPkg.png";
        public static readonly string PackToArcadiaPhysicalFunctionPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalFunctionPkg.png";
        public static readonly string PackToArcadiaPhysicalComponentPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalComponentPkg.png";
        public static readonly string PackToArcadiaConfigurationItemPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ConfigurationItemPkg.png";
        /// <summary>
        /// The five values from here through EPBSArchitecture each name a file that matches the
        /// field name. Adding another level means adding one field and one PNG of the same name.
        /// </summary>
        public static readonly string PackToArcadiaOperationalAnalysis_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/OperationalAnalysis.png";
        public static readonly string PackToArcadiaSystemAnalysis_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemAnalysis.png";
        public static readonly string PackToArcadiaLogicalArchitecture_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LogicalArchitecture.png";
        public static readonly string PackToArcadiaPhysicalArchitecture_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalArchitecture.png";
        public static readonly string PackToArcadiaEPBSArchitecture_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EPBSArchitecture.png";
        public static readonly string PackToArcadiaExchangeCategory_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeCategory.png";
        public static readonly string PackToArcadiaPhysicalComponent_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalComponent.png";
        /// <summary>
        /// The file is CapellaDiagram.png, not Diagram.png, so the field name and the file name
        /// differ here.
        /// </summary>
        public static readonly string PackToArcadiaDiagram_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/CapellaDiagram.png";
        public static readonly string PackToArcadiaEntity_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Entity.png";
        public static readonly string PackToArcadiaRole_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Role.png";
        public static readonly string PackToArcadiaSystemComponent_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemComponent.png";
        /// <summary>
        /// Actor images are split by level: the System, Logical and Physical actor fields each name
        /// their own file, separate from the generic Actor field further down.
        /// </summary>
        public static readonly string PackToArcadiaSystemActor_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemActor.png";
        public static readonly string PackToArcadiaLogicalComponent_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LogicalComponent.png";
        public static readonly string PackToArcadiaLogicalActor_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LogicalActor.png";
        public static readonly string PackToArcadiaPhysicalActor_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalActor.png";
        public static readonly string PackToArcadiaOperationalActivity_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/OperationalActivity.png";
        public static readonly string PackToArcadiaOperationalProcess_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/OperationalProcess.png";
        public static readonly string PackToArcadiaCapability_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Capability.png";
        public static readonly string PackToArcadiaMission_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Mission.png";
        /// <summary>
        /// From Unit through EnumerationPropertyType, each field names a file with the same name as
        /// the field. The literal and property-value icons that follow use separate images.
        /// </summary>
        public static readonly string PackToArcadiaUnit_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Unit.png";
        public static readonly string PackToArcadiaStringType_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/StringType.png";
        public static readonly string PackToArcadiaPhysicalQuantity_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalQuantity.png";
        public static readonly string PackToArcadiaBooleanType_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/BooleanType.png";
        public static readonly string PackToArcadiaEnumeration_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Enumeration.png";
        public static readonly string PackToArcadiaEnumerationLiteral_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EnumerationLiteral.png";
        public static readonly string PackToArcadiaEnumerationPropertyLiteral_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EnumerationPropertyLiteral.png";
        public static readonly string PackToArcadiaEnumerationPropertyType_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EnumerationPropertyType.png";
        /// <summary>
        /// Each property-value kind (Boolean, Integer, Float, String, Enumeration) has its own
        /// file. A new value kind needs both a field and a PNG, because nothing in this class maps
        /// kinds to icons automatically.
        /// </summary>
        public static readonly string PackToArcadiaLiteralNumericValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LiteralNumericValue.png";
        public static readonly string PackToArcadiaBooleanPropertyValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/BooleanPropertyValue.png";
        public static readonly string PackToArcadiaIntegerPropertyValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/IntegerPropertyValue.png";
        public static readonly string PackToArcadiaFloatPropertyValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FloatPropertyValue.png";
        public static readonly string PackToArcadiaStringPropertyValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/StringPropertyValue.png";
        public static readonly string PackToArcadiaEnumerationPropertyValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EnumerationPropertyValue.png";
        public static readonly string PackToArcadiaCapabilityRealization_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/CapabilityRealization.png";
        /// <summary>
        /// Component and physical ports name their own files. The function input port here pairs
        /// with FunctionOutputPort, which is declared further down, apart from it.
        /// </summary>
        public static readonly string PackToArcadiaComponentPort_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ComponentPort.png";
        public static readonly string PackToArcadiaPhysicalPort_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalPort.png";
        public static readonly string PackToArcadiaFunctionInputPort_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FunctionInputPort.png";
        /// <summary>
        /// The five System...Requirement values and RequirementsPkg each name a file that matches
        /// the field name. The CapellaRequirement fields at the end of the class use shorter file
        /// names that differ from their fields.
        /// </summary>
        public static readonly string PackToArcadiaSystemFunctionalInterfaceRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemFunctionalInterfaceRequirement.png";
        public static readonly string PackToArcadiaSystemFunctionalRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemFunctionalRequirement.png";
        public static readonly string PackToArcadiaSystemNonFunctionalInterfaceRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemNonFunctionalInterfaceRequirement.png";
        public static readonly string PackToArcadiaSystemNonFunctionalRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemNonFunctionalRequirement.png";
        public static readonly string PackToArcadiaSystemUserRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemUserRequirement.png";
        public static readonly string PackToArcadiaRequirementsPkg_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/RequirementsPkg.png";
        /// <summary>
        /// SystemFunction, LogicalFunction and PhysicalFunction each name one file per level.
        /// FunctionalExchange here has a second variant, FunctionalExchange_OA, declared further
        /// down with its own file.
        /// </summary>
        public static readonly string PackToArcadiaSystemFunction_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SystemFunction.png";
        public static readonly string PackToArcadiaLogicalFunction_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LogicalFunction.png";
        public static readonly string PackToArcadiaPhysicalFunction_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PhysicalFunction.png";
        public static readonly string PackToArcadiaFunctionalExchange_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FunctionalExchange.png";
        public static readonly string PackToArcadiaOperationalCapability_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/OperationalCapability.png";

        /// <summary>
        /// These two are grouped apart from the state-machine values that follow. Otherwise they
        /// keep the rule that the file name equals the field name.
        /// </summary>
        public static readonly string PackToArcadiaSequenceMessage_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/SequenceMessage.png";
        public static readonly string PackToArcadiaScenario_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Scenario.png";

        /// <summary>
        /// The state-machine values through Region map one to one onto files of the same name, and
        /// each pseudo-state kind gets its own image. FinalState is declared later, near the
        /// expression icons, not in this block.
        /// </summary>
        public static readonly string PackToArcadiaStateMachine_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/StateMachine.png";
        public static readonly string PackToArcadiaStateTransition_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/StateTransition.png";
        public static readonly string PackToArcadiaTerminatePseudoState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/TerminatePseudoState.png";
        public static readonly string PackToArcadiaShallowHistoryPseudoState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ShallowHistoryPseudoState.png";
        public static readonly string PackToArcadiaExitPointPseudoState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExitPointPseudoState.png";
        public static readonly string PackToArcadiaEntryPointPseudoState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/EntryPointPseudoState.png";
        public static readonly string PackToArcadiaDeepHistoryPseudoState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/DeepHistoryPseudoState.png";
        public static readonly string PackToArcadiaChoicePseudoState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ChoicePseudoState.png";
        public static readonly string PackToArcadiaState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/State.png";
        public static readonly string PackToArcadiaTimeEvent_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/TimeEvent.png";
        public static readonly string PackToArcadiaChangeEvent_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ChangeEvent.png";
        public static readonly string PackToArcadiaRegion_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Region.png";

        /// <summary>
        /// ConfigurationItem here is the element image, separate from ConfigurationItemPkg at the
        /// top of the class. Class, Interface, Property and Constraint follow the same-name rule.
        /// </summary>
        public static readonly string PackToArcadiaConfigurationItem_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ConfigurationItem.png";
        public static readonly string PackToArcadiaClass_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Class.png";
        public static readonly string PackToArcadiaInterface_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Interface.png";
        public static readonly string PackToArcadiaProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Property.png";
        public static readonly string PackToArcadiaConstraint_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Constraint.png";

        /// <summary>
        /// ExchangeItem, ExchangeItemElement and ExchangeItemInstance have distinct files. The
        /// Flow, Data, Event and Operation variants of ExchangeItem are declared further down.
        /// </summary>
        public static readonly string PackToArcadiaExchangeItem_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItem.png";
        public static readonly string PackToArcadiaExchangeItemElement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItemElement.png";
        public static readonly string PackToArcadiaExchangeItemInstance_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItemInstance.png";
        /// <summary>
        /// Actor resolves to ActorHuman.png. No plain Actor.png is referenced in this class.
        /// </summary>
        public static readonly string PackToArcadiaActor_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ActorHuman.png";
        public static readonly string PackToArcadiaFunctionOutputPort_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FunctionOutputPort.png";
        public static readonly string PackToArcadiaAbstractFunctionAbstractCapabilityInvolvement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/AbstractFunctionAbstractCapabilityInvolvement.png";
        public static readonly string PackToArcadiaInstanceRole_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/InstanceRole.png";
        public static readonly string PackToArcadiaGeneralization_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Generalization.png";
        /// <summary>
        /// The _OA suffix is kept in both the field name and the file name. This variant therefore
        /// loads FunctionalExchange_OA.png, not the FunctionalExchange.png used by the field
        /// without the suffix.
        /// </summary>
        public static readonly string PackToArcadiaFunctionalExchange_OA_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FunctionalExchange_OA.png";
        public static readonly string PackToArcadiaLiteralStringValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/LiteralStringValue.png";
        public static readonly string PackToArcadiaNumericType_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/NumericType.png";
        /// <summary>
        /// The field name ends in Type, but the file is FunctionalChain.png.
        /// </summary>
        public static readonly string PackToArcadiaFunctionalChainType_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FunctionalChain.png";
        public static readonly string PackToArcadiaFinalState_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/FinalState.png";
        public static readonly string PackToArcadiaBinaryExpression_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/BinaryExpression.png";
        /// <summary>
        /// The generic Reference field loads BooleanReference.png. No separate Reference.png is
        /// referenced here.
        /// </summary>
        public static readonly string PackToArcadiaReference_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/BooleanReference.png";
        public static readonly string PackToArcadiaCollectionValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/CollectionValue.png";
        public static readonly string PackToArcadiaComplexValue_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ComplexValue.png";
        public static readonly string PackToArcadiaValuePart_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ValuePart.png";

        /// <summary>
        /// From Message through ExchangeItemOperation, each value names a file equal to the field
        /// name without the prefix and suffix.
        /// </summary>
        public static readonly string PackToArcadiaMessage_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Message.png";
        public static readonly string PackToArcadiaException_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Exception.png";
        public static readonly string PackToArcadiaCollection_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Collection.png";
        public static readonly string PackToArcadiaService_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Service.png";
        public static readonly string PackToArcadiaParameter_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Parameter.png";
        public static readonly string PackToArcadiaUnion_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Union.png";
        public static readonly string PackToArcadiaDomainElement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/DomainElement.png";
        public static readonly string PackToArcadiaUnionProperty_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/UnionProperty.png";
        public static readonly string PackToArcadiaUnaryExpression_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/UnaryExpression.png";
        /// <summary>
        /// Each of these four variants uses its own file, distinct from the plain ExchangeItem
        /// image above.
        /// </summary>
        public static readonly string PackToArcadiaExchangeItemFlow_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItemFlow.png";
        public static readonly string PackToArcadiaExchangeItemData_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItemData.png";
        public static readonly string PackToArcadiaExchangeItemEvent_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItemEvent.png";
        public static readonly string PackToArcadiaExchangeItemOperation_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ExchangeItemOperation.png";
        /// <summary>
        /// ComponentExchangeCategory is a separate image from the ExchangeCategory field near the
        /// top of the class.
        /// </summary>
        public static readonly string PackToArcadiaPropertyValueGroup_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/PropertyValueGroup.png";
        public static readonly string PackToArcadiaComponentExchangeCategory_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/ComponentExchangeCategory.png";
        /// <summary>
        /// The three CapellaRequirement values drop the Capella prefix from their file names, and
        /// the folder and module values also drop the word Requirement, giving Requirement.png,
        /// Folder.png and Module.png. Any new icon file named Folder or Module in this folder would
        /// be the same file.
        /// </summary>
        public static readonly string PackToArcadiaCapellaRequirement_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Requirement.png";
        public static readonly string PackToArcadiaCapellaRequirementFolder_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Folder.png";
        public static readonly string PackToArcadiaCapellaRequirementModule_Icon = "pack://application:,,,/Core.GUI;component/Resources/Arcadia/Module.png";
    }
}
