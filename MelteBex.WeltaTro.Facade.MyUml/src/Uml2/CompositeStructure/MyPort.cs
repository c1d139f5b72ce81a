/*
 * Wraps a port. Its three flags are stored as text-valued properties on the intermediate object,
 * each under its own pair of names, and its provided and required interfaces are derived from
 * owned properties marked with the matching property kind. Flag setters write through
 * AddOrUpdateProperty and store the returned object back into IntermediateObject, so later reads
 * go through the updated object.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;

internal class MyPort : MyProperty, IMyPort
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyPort"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyPort(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public override AllUmlTypes UmlType => AllUmlTypes.Port;

    public bool IsBehavior
    {
        get
        {
            // Reads the flag under the Port_isConjugated_behavior and Port_isBehavior pair,
            // falling back to false when nothing is stored.
            return IntermediateObject.GetPropertyValue(Names.Port_isConjugated_behavior, Names.Port_isBehavior, false);
        }
        set
        {
            // Values are written with ToInvariantString, so the stored text does not depend on the
            // current culture.
            IntermediateObject = IntermediateObject
                .AddOrUpdateProperty(Names.Port_isConjugated_behavior, Names.Port_isBehavior, value.ToInvariantString());
        }
    }

    public bool IsConjugated
    {
        get
        {
            // Stored under the PropertyExt_shared names; getter and setter must keep using the
            // same pair, or the value would not round-trip.
            return IntermediateObject.GetPropertyValue(Names.PropertyExt_shared_special_sharedVariable, Names.PropertyExt_shared, false);
        }
        set
        {
            IntermediateObject = IntermediateObject
                .AddOrUpdateProperty(Names.PropertyExt_shared_special_sharedVariable, Names.PropertyExt_shared, value.ToInvariantString());
        }
    }

    public bool IsService
    {
        get
        {
            // Unlike the other two flags, this defaults to true, so a port with no stored value
            // reads as a service.
            return IntermediateObject.GetPropertyValue(Names.PropertyExt_typedElement_undefined_name, Names.PropertyExt_typedElement_undefined, true);
        }
        set
        {
            IntermediateObject = IntermediateObject
                .AddOrUpdateProperty(Names.PropertyExt_typedElement_undefined_name, Names.PropertyExt_typedElement_undefined, value.ToInvariantString());
        }
    }

    /// <summary>
    /// Projects the Type of each provided-interface property and filters with OfType, so a property
    /// with a null or non-interface type is dropped silently.
    /// </summary>
    public IEnumerable<IMyInterface> ProvidedInterfaces => OwnedElements
                                                                   .OfType<IMyProperty>()
                                                                   .Where(property => property.PropertyKind == PropertyKinds.ProvidedInterface)
                                                                   .Select(property => property.Type)
                                                                   .OfType<IMyInterface>();

    /// <summary>
    /// Same pipeline as ProvidedInterfaces, selecting the RequiredInterface kind instead.
    /// </summary>
    public IEnumerable<IMyInterface> RequiredInterfaces => OwnedElements
                                                                   .OfType<IMyProperty>()
                                                                   .Where(property => property.PropertyKind == PropertyKinds.RequiredInterface)
                                                                   .Select(property => property.Type)
                                                                   .OfType<IMyInterface>();

    /// <summary>
    /// Optional single reference; reads use the nullable lookup under the same name that the setter
    /// writes.
    /// </summary>
    public IMyPort RedefinedPort
    {
        get
        {
            return GetNullableSingleReference<IMyPort>(Names.ConnectableElement_end_owningEnd);
        }
        set
        {
            AddReference(Names.ConnectableElement_end_owningEnd, value);
        }
    }
}
