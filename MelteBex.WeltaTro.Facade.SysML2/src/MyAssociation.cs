using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
    using MelteBex.Model;
    using MelteBex.Model.Association1;
#endif
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;

    /// <summary>
    /// Typed view over an association model object. Ends, related types, source and target are all
    /// derived from EndFeature on each read; nothing is cached.
    /// </summary>
    public class MyAssociation
        : MyClassifier
        , IMyAssociation
    {
        public MyAssociation(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
        
        public IEnumerable<IMyFeature> AssociationEnd
        {
            get
            {
                    return EndFeature;
            }
        }

        /// <summary>
        /// Flattens the types of every end in end order, so an end with two types contributes both
        /// and an end with none contributes nothing.
        /// </summary>
        public IEnumerable<IMyType> RelatedType
        {
            get
            {
                    return AssociationEnd.SelectMany(end => end.Type);
            }
        }

        public IEnumerable<IMyType> TargetType
        {
            get
            {
                    // With fewer than two related types this yields an empty list, unlike Target,
                    // which returns the whole sequence.
                    return RelatedType.Count() >= 2 ? RelatedType.SubSequence(2, RelatedType.Count()).AsOrderedSet() : new List<IMyType>();
            }
        }

        public IMyType SourceType
        {
            get
            {
                    // Null when no end carries a type. Source returns an empty sequence in that
                    // case instead.
                    return ((RelatedType.IsEmpty() == false) ? RelatedType.First() : null);
            }
        }

        public IMySysMLElement OwningRelatedElement
        {
            get
            {
                    // The `as` cast gives null when the parent is not a SysML element.
                    return this.ParentObject as IMySysMLElement;
            }
            set
            {
                    this.ParentObject = value;
            }
        }

        public IEnumerable<IMySysMLElement> OwnedRelatedElement
        {
            get
            {
                    return this.ChildObjects.OfType<IMySysMLElement>();
            }
            set
            {
                    throw new System.NotImplementedException();
            }
        }

        public bool IsImplied
        {
            get
            {
                // Reads false when the property is absent.
                return this.IntermediateObject.GetPropertyValue("magicdraw/systemsmodeler:isImplied", "http://www.magicdraw.com/schemas/SysML.xmi", false);
            }
            set
            {
                // AddOrUpdateProperty returns the object to keep, so the result must be assigned
                // back to IntermediateObject.
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("magicdraw/systemsmodeler:isImplied", "http://www.magicdraw.com/schemas/SysML.xmi", value.ToInvariantString());
            }
        }

        public IEnumerable<IMySysMLElement> RelatedElement
        {
            get
            {
                    // Union drops duplicates, so a type that is both source and target appears
                    // once.
                    return Source.Union(Target);
            }
        }

        public IEnumerable<IMySysMLElement> Target
        {
            get
            {
                    // With fewer than two related types the whole sequence is returned, so a lone
                    // type counts as both Source and Target.
                    return ((RelatedType.Size() < 2) ? RelatedType : RelatedType.SubSequence(2, RelatedType.Size()));
            }
        }

        public IEnumerable<IMySysMLElement> Source
        {
            get
            {
                    return RelatedType.Take(1);
            }
        }
    }
}
