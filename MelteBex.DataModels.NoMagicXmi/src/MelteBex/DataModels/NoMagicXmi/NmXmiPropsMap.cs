/*
 * Looks up which NoMagic XMI attributes map to which members of a target model type. The mapping
 * is an XML literal that is parsed once, on first use, and cached in a static field. The literal
 * has one child element per XMI type. Each attribute value is either empty, "???" or
 * "Type.Member". GetProperties keeps only the attributes whose value starts with the requested
 * type plus a dot, and returns them as name pairs. MapRoot hands the root of the same cached
 * document to the rest of the assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MelteBex.DataModels.NoMagicXmi;

public static class NmXmiPropsMap
{
    /// <summary>
    /// Null until GetProperties or MapRoot first parses the map; both then reuse this one document.
    /// </summary>
    private static XDocument? _document;

    /// <summary>
    /// An empty or "???" value contains no dot, so it never matches the "Type." prefix in
    /// GetProperties and yields no pair.
    /// </summary>
    private const string PropsMapping =
"""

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

""";
    
    /// <summary>
    /// Example: ("Class", "IMyClass") yields one pair, NmXmiName "isActive" and MyUmlName
    /// "IsActive". An XMI type that has no element in the map yields an empty sequence.
    /// </summary>
    public static IEnumerable<Pair> GetProperties(string nmXmiType, string myUmlType)
    {
        if (_document == null)
        {
            _document = XDocument.Parse(PropsMapping);
        }

        var node = _document.Root?.Element(nmXmiType);
        if (node != null)
        {
            // The trailing dot stops "IMyClass" from matching a value such as "IMyClassX.Foo", and
            // Substring then removes the separator along with the prefix.
            myUmlType = $"{myUmlType}.";
            // The query is deferred, so the attributes are filtered each time the result is
            // enumerated.
            var pairs = from attr in node.Attributes()
                where attr.Value.StartsWith(myUmlType, StringComparison.Ordinal)
                select new Pair
                {
                    NmXmiName = attr.Name.LocalName,
                    MyUmlName = attr.Value.Substring(myUmlType.Length)
                };
            return pairs;
        }

        return [];
    }
    
    /// <summary>
    /// Uses the same lazy parse and cache as GetProperties through ??=.
    /// </summary>
    internal static XElement MapRoot => (_document ??= XDocument.Parse(PropsMapping)).Root;

    /// <summary>
    /// A mutable value type with public fields, filled by GetProperties.
    /// </summary>
    public struct Pair
    {
        public string NmXmiName;
        public string MyUmlName;
    }
}
