/*
 * Maps NoMagic XMI element types to properties of model interfaces, using an embedded XML table
 * that is parsed once into a shared cached document. Each child of the map root is named after an
 * NmXmi type, and each of its attributes pairs an NmXmi property name with a value made of an
 * interface prefix plus a member name. GetProperties finds the element for a type and returns the
 * attributes whose value starts with the requested prefix. MapRoot exposes the same parsed root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MelteBex.DataModels.NoMagicXmi
{
    public static class NmXmiPropsMap
    {
        /// <summary>
        /// Cached parse of the table. Whichever of MapRoot or GetProperties runs first fills it,
        /// and both reuse it afterwards.
        /// </summary>
        private static XDocument _nmxmiPropsMap;

        /// <summary>
        /// Attributes with an empty value or '???' can never start with the "IMy" prefix built in
        /// GetProperties, so they are never returned. Only Class, Comment and Expression carry
        /// mapped values.
        /// </summary>
        private const string NmXmiPropsMapString =
@"
<map>
  <Abstraction />
  <Activity specification='' />
  <ActivityFinalNode />
  <ActivityParameterNode parameter='' />
  <AddStructuralFeatureValueAction isReplaceAll='' structuralFeature='' />
  <Association />
  <CallBehaviorAction behavior='' />
  <CallOperationAction operation='' />
  <ChangeEvent />
  <Class classifierBehavior='' isActive='IMyClass.IsActive' isAbstract='' />
  <ClearStructuralFeatureAction structuralFeature='' />
  <Comment body='IMyNamedElement.Documentation' />
  <Component />
  <ComponentRealization />
  <Connector />
  <ConnectorEnd partWithPort='' role='' />
  <Constraint />
  <ControlFlow source='' target='' />
  <DataType />
  <DecisionNode decisionInputFlow='???' />
  <Diagram context='' ownerOfDiagram='' />
  <Enumeration />
  <EnumerationLiteral />
  <Expression symbol='IMyExpression.Symbol' />
  <Extension />
  <ExtensionEnd aggregation='' association='???' />
  <FinalState />
  <FlowFinalNode />
  <ForkNode />
  <InformationFlow />
  <InitialNode />
  <InputPin isOrdered='???' isUnique='???' />
  <Interface isAbstract='' />
  <InterfaceRealization contract='' />
  <JoinNode />
  <LiteralBoolean value='' />
  <LiteralInteger value='' />
  <LiteralReal value='' />
  <LiteralString value='' />
  <LiteralUnlimitedNatural value='' />
  <LoopNode />
  <MergeNode />
  <Model />
  <ObjectFlow source='' target='' />
  <OpaqueAction body='' language='???' />
  <OpaqueBehavior body='' specification='???' language='???' />
  <OpaqueExpression body='' behavior='???' language='???' />
  <Operation isAbstract='' isStatic='' />
  <OutputPin isOrdered='???' isUnique='???' />
  <Package />
  <PackageImport />
  <Parameter direction='' effect='' isStream='' isUnique='' />
  <Port aggregation='' />
  <PrimitiveType />
  <Profile />
  <Property aggregation='' association='???' isReadOnly='' isStatic='' />
  <Pseudostate kind='' />
  <ReadSelfAction />
  <ReadStructuralFeatureAction structuralFeature='' />
  <Region />
  <SendSignalAction onPort='' signal='' />
  <Signal />
  <SignalEvent signal='' />
  <State />
  <StateMachine isReentrant='' />
  <Stereotype />
  <StructuredActivityNode />
  <TestIdentityAction />
  <TimeEvent isRelative='' />
  <TimeExpression />
  <Transition guard='' source='' target='' kind='' />
  <Trigger event='' />
  <Usage />
  <ValueSpecificationAction />
</map>
";

        internal static XElement MapRoot => (_nmxmiPropsMap ?? (_nmxmiPropsMap = XDocument.Parse(NmXmiPropsMapString))).Root;


        /// <summary>
        /// Filters all properties by NmXmi type
        /// </summary>
        public static IEnumerable<Pair> GetProperties(string nmXmiType, string myUmlType)
        {
            if (_nmxmiPropsMap == null)
            {
                _nmxmiPropsMap = XDocument.Parse(NmXmiPropsMapString);
            }

            // The lookup uses the exact, case-sensitive element name in no namespace. An unknown
            // type gives null and falls through to the empty list.
            var element = _nmxmiPropsMap.Root?.Element(nmXmiType);
            if (element != null)
            {
                // "IMy" is added before the given text, so the prefix is "IMy" plus myUmlType. With
                // "" and Class, the prefix "IMy" matches 'IMyClass.IsActive' and gives MyUmlName
                // "Class.IsActive".
                myUmlType = "IMy" + myUmlType;
                // The result is lazy, so each enumeration rescans the attributes. For example,
                // ("Comment", "NamedElement") builds the prefix "IMyNamedElement". That prefix
                // matches 'IMyNamedElement.Documentation' and yields NmXmiName "body" and
                // MyUmlName ".Documentation", keeping the leading dot.
                return element.Attributes().Where(o => o.Value.StartsWith(myUmlType, StringComparison.Ordinal))
                    .Select(o => new Pair { NmXmiName = o.Name.LocalName, MyUmlName = o.Value.Substring(myUmlType.Length) });
            }
            return new List<Pair>();
        }

        /// <summary>
        /// Pairs an NmXmi attribute name with whatever remains of the mapped value after the
        /// prefix.
        /// </summary>
        public struct Pair
        {
            public string NmXmiName;
            public string MyUmlName;
        }
    }
}
