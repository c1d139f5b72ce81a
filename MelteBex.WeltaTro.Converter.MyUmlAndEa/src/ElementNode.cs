using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;

/// <summary>
/// Collects one model node together with its references and child nodes, so that a whole element
/// tree can be emitted as a flat sequence of intermediate elements.
/// </summary>
internal class ElementNode
{
    // accumulates the intermediate references emitted together with the model node
    private readonly List<IntermediateReference> GenericIntermediatePropertyValues = new();

    // Is filled while using this instance to create a model element
    private readonly List<ElementNode> _childNodes = new();

    // Data required to build up the resulting intermediate object
    private readonly IntermediateObjectBuilder _modelNodeObjectBuilder;

    public ElementNode(Identifier modelElementTypeIdentifier, AllSysMLTypes sysMLType, Identifier identifier = null, Action<IntermediateObjectBuilder> additionalElementTransformations = null)
    {
        // IF NO IDENTIFIER IS GIVEN, DERIVE ONE FROM THE SYSMLTYPE AND THE MODELELEMENTTYPE
        identifier ??= GuidGenerator.GetGuid(sysMLType.ToStringFast(), modelElementTypeIdentifier);

        // Every node starts with one reference from its own identifier to the given model element
        // type identifier, so a child is linked to its parent this way.
        GenericIntermediatePropertyValues.Add(new IntermediateReference(identifier, modelElementTypeIdentifier, StringTable.ResolveString(50478)));

        // CREATE THE OBJECT BUILDER DEFINING AN INTERMEDIATE OBJECT AND SET THE SYSMLTYPE, WHICH IS CRUCIAL TO INTERPRET THE OBJECT LATER ON
        _modelNodeObjectBuilder = new IntermediateObjectBuilder(identifier);
        // The type must be set before the custom transformations run, so that a transformation can
        // read or override it.
        _modelNodeObjectBuilder.MetaInfo.SetSysMLType(sysMLType);

        // USE FOR DIRECT CUSTOM ADAPTATIONS
        additionalElementTransformations?.Invoke(_modelNodeObjectBuilder);
    }

    /// <summary>
    /// An empty or null key is silently ignored and the node is still returned, so chained calls
    /// keep working.
    /// </summary>
    public ElementNode AddProperty(string key, string value)
    {
        // Only add the property if the key is not empty
        if (!string.IsNullOrEmpty(key))
        {
            _modelNodeObjectBuilder
                .AddOrUpdateProperty(key, "referenceName", value);
        }

        return this;
    }

    // HELPER METHOD FOR CREATING INTERMEDIATE OBJECTS STEP BY STEP USING THE USER FRIENDLY OBJECT BUILDER METHODS
    public ElementNode AddChild(AllSysMLTypes sysMLType, Identifier identifier = null, Action<IntermediateObjectBuilder> additionalElementTransformations = null)
    {
        // The child is linked to this node by passing this node's identifier as the child's model
        // element type identifier.
        var child = new ElementNode(_modelNodeObjectBuilder.Identifier, sysMLType: sysMLType, identifier: identifier, additionalElementTransformations: additionalElementTransformations);
        _childNodes.Add(child);
        return child;
    }

    /// <summary>
    /// Yields the node object first, then its references, then every child's elements depth first;
    /// nothing is cached, so each enumeration builds the objects again.
    /// </summary>
    public IEnumerable<IIntermediateElement> GetElements()
    {
        yield return _modelNodeObjectBuilder.ToIntermediateObject();

        foreach (var intermediateReference in GenericIntermediatePropertyValues)
            yield return intermediateReference;

        // ITERATES TROUGH ALL INTERMEDIATE CHILD OBJECTS, ALLOWING FOR INTEGRATING THINGS LIKE STEREOTYPE APPLICATIONS
        foreach (var intermediateObject in _childNodes.SelectMany(v => v.GetElements()))
        { yield return intermediateObject; }
    }
}
