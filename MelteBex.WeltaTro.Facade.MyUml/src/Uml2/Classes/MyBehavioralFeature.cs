/*
 * Presents a stored object as a behavioral feature: its parameters come from the shared
 * GetOwnedParameters query and are sorted by an order tag. Its flags are stored under keys taken
 * with nameof from the C# property names. Its method, raised exceptions and type are repository
 * references. Every setter stores the object returned by AddOrUpdateProperty or goes through
 * AddReference.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using static MelteBex.DataModels.MyUml.BuiltInQueries.ElementsQueries;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyBehavioralFeature : MyFeature, IMyBehavioralFeature, IMyFeature, IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IMyTypedElement, IParameterOwner          // All WeltaTro-interface implementations
    {
        public IEnumerable<IMyParameter> OwnedParameters
        {
            get
            {
                // Every TryParse call assigns pos before the key reads it, so sharing this one
                // variable across all key evaluations does not mix up results.
                int pos = 0;
                // The sort key is the first value of the parameter's "uml.Classes.Parameter.order"
                // tag, parsed as an int; a missing or non-numeric tag gives 0, and ties go by
                // Identifier. Example: tags "2", none and "1" sort as none (0), "1", "2". Each
                // parameter must be a MyNamedElement for the cast.
                return GetOwnedParameters(this).OrderBy(parameter => int.TryParse(((MyNamedElement)parameter).GetTagsByName("uml.Classes.Parameter.order", "").Select(b => b.Value)
                    .FirstOrDefault(), out pos) ? pos : 0).ThenBy(parameter => parameter.Identifier);
            }
        }

        public MyBehavioralFeature(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public CallConcurrencyKind Concurrency
        {
            // The key is nameof(Concurrency), so renaming the property changes the stored key; an
            // absent value reads as Sequential.
            get { return IntermediateObject.GetPropertyValue(nameof(Concurrency), CallConcurrencyKind.Sequential); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Concurrency), value.ToInvariantString()); }
        }

        public bool IsAbstract
        {
            get { return IntermediateObject.GetPropertyValue(nameof(IsAbstract), false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsAbstract), value.ToInvariantString()); }
        }

        public IMyNamedElement Method
        {
            get { return GetNullableSingleReference<IMyNamedElement>("uml.Classes.BehavioralFeature.method"); }
            set { AddReference("uml.Classes.BehavioralFeature.method", value); }
        }

        /// <summary>
        /// Raised exceptions can be many, so this reads all outgoing references, while Method and
        /// Type each read a single reference that may be null.
        /// </summary>
        public IEnumerable<IMyNamedElement> RaisedExceptions => GetOutReferences<IMyNamedElement>("uml.Classes.BehavioralFeature.raisedException");

        public IMyNamedElement Type
        {
            get { return GetNullableSingleReference<IMyNamedElement>("uml.Classes.TypedElement.type"); }
            set { AddReference("uml.Classes.TypedElement.type", value); }
        }
    }
}
