/*
 * Presents one stored intermediate object as a UML association, with its flags kept as properties
 * on that object and its links to other elements read from the repository as named references. The
 * flag setters never change the object in place: each stores the result of AddOrUpdateProperty
 * back into IntermediateObject, so later reads see the new value. OwnedEnds and TemplateSignature
 * work out their values from references every time they are read. The classifier-style members,
 * such as attributes, bound element and substitutions, let an association also act as a
 * template-binding connection.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyAssociation : MyRelationship, IMyAssociation, IMyRelationship, IMyNamedConnectorBase, IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IConnection, ITemplateBindingConnection, IMyClassifierPure          // All WeltaTro-interface implementations
    {
        /// <summary>
        /// Delegates to the shared MyClassifierPure helper and passes this association as the
        /// classifier.
        /// </summary>
        public IEnumerable<IMyProperty> OwnedAttributes => MyClassifierPure.GetOwnedAttributes(this);

        public IEnumerable<IMyProperty> OwnedEnds
        {
            get
            {
                // An owned property counts as an end if it is an extension end or has at least one
                // outgoing "type" reference. Ends sort first by whether they have a
                // featuringClassifier reference, and false sorts before true, then by Identifier.
                // Example: end A with a featuring classifier and end B without one come out as B,
                // A. The query is deferred, so each enumeration asks the repository again.
                return
                    from memberEnd in OwnedElementsUnordered.OfType<IMyProperty>()
                    where (memberEnd is IMyExtensionEnd) || Repository.GetOutReferences(memberEnd.Identifier, "uml.Classes.Property.type").Any()
                    orderby Repository.GetOutReferences(memberEnd.Identifier, "uml.Classes.Property.featuringClassifier").Any(), memberEnd.Identifier
                    select memberEnd;
            }
        }

        public IMyTemplateSignature TemplateSignature
        {
            get
            {
                // The relatedElement reference is kept only if it is a classifier; any other
                // element becomes null through the as cast.
                var firstRelatedClassifier = GetNullableSingleReference<IMyNamedElement>("uml.Classes.Relationship.relatedElement") as IMyClassifier;
                if (firstRelatedClassifier != null)
                {
                    return firstRelatedClassifier.TemplateSignature;
                }

                var secondRelatedClassifier = GetNullableSingleReference<IMyNamedElement>("uml.Classes.Relationship.relatedElement") as IMyClassifier;
                if (secondRelatedClassifier != null)
                {
                    return secondRelatedClassifier.TemplateSignature;
                }

                // No related classifier was found, so the association has no template signature.
                return null;
            }
            // The signature always comes from a related classifier, so it cannot be assigned here.
            set { throw new NotSupportedException(); }
        }

        public MyAssociation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.Association;

        public bool IsDerived
        {
            get { return IntermediateObject.GetPropertyValue("isDerived", "xmi:value", false); }
            // The bool is written as text with ToInvariantString and read back with a default of
            // false when the property is absent.
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("isDerived", "xmi:value", value.ToInvariantString()); }
        }

        public bool IsAbstract
        {
            get { return IntermediateObject.GetPropertyValue("isAbstract", "xmi:value", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("isAbstract", "xmi:value", value.ToInvariantString()); }
        }

        public bool IsFinalSpecialization
        {
            get { return IntermediateObject.GetPropertyValue("isFinalSpecialization", "valueKind", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("isFinalSpecialization", "valueKind", value.ToInvariantString()); }
        }

        public IMyClassifier BoundElement
        {
            get { return GetNullableSingleReference<IMyClassifier>("uml.Classes.Relationship.boundElement"); }
            // The getter returns null when no boundElement reference exists; the setter adds the
            // reference through AddReference.
            set { AddReference("uml.Classes.Relationship.boundElement", value); }
        }

        /// <summary>
        /// Unlike OwnedEnds, this applies no ordering, so items keep the order of OwnedElements.
        /// </summary>
        public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions => OwnedElements.OfType<IMyTemplateParameterSubstitution>();
    }
}
