using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.Exceptions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts.BuiltInProperties;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Profiles
{
    /// <summary>
    /// Facade over a stored item that presents it as a profile stereotype. Its tags are the class's
    /// owned attributes, and its qualified name and applies-to text are stored properties.
    /// </summary>
    internal class MyStereotype : MyClass, IMyStereotype, IMyStereotypeExt
    {
        /// <summary>
        /// Returns every tag matching the name, so duplicates come back as several entries. An
        /// empty or null name gives an empty sequence without querying.
        /// </summary>
        public IEnumerable<IMyProperty> GetTagByName(string tagName, StringComparison comparison = StringComparison.Ordinal)
        {
            if (String.IsNullOrEmpty(tagName)) return Enumerable.Empty<IMyProperty>();

            try
            {
                // The query is evaluated here, so a failure inside it is caught and rethrown as a
                // facade error carrying this item's identifier and meta info.
                return ElementsQueries.GetTagsByName(this, tagName, comparison);
            }
            catch (Exception)
            {
                throw new FacadeElementException("Failed to get explicit tagged values from stereotype.", IntermediateObject.Identifier, IntermediateObject.MetaInfo);
            }
        }

        /// <summary>
        /// Classifies a tag name by how many tags match it: more than one is Ambiguous, none is No,
        /// and exactly one is Yes. An empty or null name yields No.
        /// </summary>
        public TaggedValueAvailabilityTypes HasTag(string tagName, StringComparison comparison = StringComparison.Ordinal)
        {
            // Materialised once so the count does not run the query a second time.
            var tags = GetTagByName(tagName, comparison).ToList();
            switch (tags.Count)
            {
                case var tag when tag > 1:
                    return TaggedValueAvailabilityTypes.MultipleTimes;
                case var tag when tag <= 0:
                    return TaggedValueAvailabilityTypes.No;
                default:
                    return TaggedValueAvailabilityTypes.Once;
            }
        }
        #region Overrides of MyStereotype

        /// <summary>
        /// Tags are the owned attributes, so adding an attribute adds a tag.
        /// </summary>
        public IEnumerable<IMyProperty> OwnedTags { get { return OwnedAttributes; } }

        public IMyProfile Profile
        {
            // Null when the stereotype has no owner link.
            get { return GetNullableSingleReference<IMyProfile>(DataModels.MyUml.BuiltInRelations.ElementsRelations.IM_OWNER); }
            set
            {
                // A null profile leaves the stored qualified name untouched and only updates the
                // owner link.
                if (value != null)
                {
                    // Example: profile "P" and stereotype "S" give "P::S". A profile with an empty
                    // name gives just "S".
                    var ownedIdentifier = String.IsNullOrEmpty(value.Name) ? Name : $@"{value.Name}::{Name}";
                    IntermediateObject = IntermediateObject.AddOrUpdateProperty(MelteBex.WeltaTro.Contracts.BuiltInProperties.ElementsProperties.PROP_QUALIFIED_NAME, ClassificationPropertyNames.PropFacadeClassification, ownedIdentifier);
                }

                // The owner link is written even when the value is null.
                AddReference(DataModels.MyUml.BuiltInRelations.ElementsRelations.IM_OWNER, value);
            }
        }

        /// <summary>
        /// The getter reads the same property that the Profile setter writes.
        /// </summary>
        public override string QualifiedName
        {
            get
            {
                var tempProperty = IntermediateObject.GetProperty(MelteBex.WeltaTro.Contracts.BuiltInProperties.ElementsProperties.PROP_QUALIFIED_NAME, ClassificationPropertyNames.PropNameFacadeClassification);
                // A missing or empty value falls back to the plain name.
#if OTHER_VERSION // first version: a stereotype without the profile property read as "" instead of its name
                if (tempProperty.Value == null)
                {
                    return "";
                }
#endif
                if (string.IsNullOrEmpty(tempProperty.Value))
                {
                    return Name;
                }
                return tempProperty.Value;
            }
        }

        #endregion

        public MyStereotype(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        #region Overrides of MyClass

        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Stereotype; } }

        #endregion

        public string AppliesTo
        {
            get { return IntermediateObject.GetPropertyValue(ClassificationPropertyNames.PropAppliesTo, ClassificationPropertyNames.PropNameFacadeClassification, ""); }
            set
            {
                // Stored as invariant text, and the getter returns an empty string when the
                // property is unset.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty(ClassificationPropertyNames.PropAppliesTo, ClassificationPropertyNames.PropFacadeClassification, value.ToInvariantString());
            }
        }
    }
}
