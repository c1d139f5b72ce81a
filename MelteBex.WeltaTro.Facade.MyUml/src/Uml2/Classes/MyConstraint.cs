/*
 * Stores a UML constraint's kind, status and weight as invariant-culture property strings on the
 * intermediate object, with defaults when they are absent. Constrained elements are read in the
 * order given by their "constraintIndex" tags. Assigning a value specification deletes the
 * previously owned one when it differs, then attaches the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyConstraint : MyNamedElement, IMyConstraint
    {
        /// <summary>
        /// An absent kind or status reads back as an empty string, and an absent weight reads as 0.
        /// </summary>
        public string ConstraintKind
        {
            get { return IntermediateObject.GetPropertyValue("ConstraintKind", "ConstraintKind", ""); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("ConstraintKind", "ConstraintKind", value.ToInvariantString()); }
        }
        
        public string ConstraintStatus
        {
            get { return IntermediateObject.GetPropertyValue("ConstraintStatus", "ConstraintStatus", ""); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("ConstraintStatus", "ConstraintStatus", value.ToInvariantString()); }
        }

        public long ConstraintWeight
        {
            get { return IntermediateObject.GetPropertyValue("ConstraintWeight", "ConstraintWeight", 0L); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("ConstraintWeight", "ConstraintWeight", value.ToInvariantString()); }
        }

        public IEnumerable<IMyUmlElement> ConstrainedElements
        {
            get
            {
                // Elements sort by their first "constraintIndex" tag parsed as an integer; a
                // missing or non-numeric tag counts as 0. Example: tags "2", none and "1" give the
                // order none (0), "1", "2". OrderBy is stable, so equal keys keep their reference
                // order.
                return GetOutReferences<MyNamedElement>("#constrainedElements").OrderBy(x => x.GetTagsByName("constraintIndex", "").Select(taggedValue => taggedValue.Value).FirstOrDefault()
                          is var indexText && int.TryParse(indexText, out var res) ? res : 0);
             }
        }

        public IMyValueSpecification Specification
        {
            // Returns the first value specification found among the owned elements, with no
            // particular order among them.
            get { return OwnedElementsUnordered.OfType<IMyValueSpecification>().FirstOrDefault(); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                var modelObject = Specification as IModelObject;
                Identifier identifier = modelObject == null ? null : modelObject.Identifier;

                // Reassigning the current specification leaves it in place; only a different one
                // causes the old object to be deleted before the new one is attached.
                if (identifier != null)
                {
                    if (identifier != value?.Identifier)
                    {
                        OwningFacade.DeleteModelObjects(identifier);
                    }
                }

                // Attachment happens from the specification's side, by setting its Owner to this
                // constraint.
                value.Owner = this;
            }
        }

        public MyConstraint(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.Constraint; }
        }
    }
}
