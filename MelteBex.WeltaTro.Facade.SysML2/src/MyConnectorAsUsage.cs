namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Facade.MySysML;

    /// <summary>
    /// The definition of a feature that acts as a connector between other features.
    /// The connector relates two or more features and implies relationships between elements related to those features (see Section 8.3.3.2.6, "Associations as Features"). 
    /// A ConnectorAsUsage may be used to identify the ends being connected to each other. If a connector end is omitted, then that end of the connector is redirected to the owner of the connector. 
    /// If no connector ends are given, then the connector is assumed to have two implicit ends. 
    /// In this case, the first (source) end is redirected to the owner of the connector, and the last (target) end is redirected to the owner of the owner of the connector. 
    /// The connector ends are bound to the first n ends of the connector’s related elements, where n is the total number of connector ends. 
    /// A ConnectorAsUsage may also be used as a feature of an Association. In this case, the source/target of each end feature of the connector is redirected to the source/target of the corresponding end of the Association. 
    /// If an ownership or multiplicity is specified for a connector’s end feature, then this end feature of the ConnectorAsUsage redefines the corresponding end of its related Association.
    /// </summary>
    public class MyConnectorAsUsage : MyUsage, IMyConnectorAsUsage
    { 
        #region properties
        /// <summary>
        /// Types of this usage that are Associations, in the order given by Order();
        /// non-association types are dropped.
        /// </summary>
        public IEnumerable<IMyAssociation> Association
        {
            get
            {
                return Type.OfType<IMyAssociation>().Order();
            }
        }
        
        public IEnumerable<IMyFeature> ConnectorEnd
        {
            get
            {
                // Connector ends are the end features of this usage, put into the order given by
                // Order().
                return EndFeature.Order();
            }
        }
        
        public IMyFeature SourceFeature
        {
            get
            {
                // The first related feature is the source; with no related features the source is
                // null rather than an exception.
                return (new {p = RelatedFeature}).Map(_ => _.p.IsEmpty() ? null : _.p.First());
            }
        }
        
        public IEnumerable<IMyFeature> RelatedFeature
        {
            get
            {
                // Each end contributes the feature it reference-subsets; ends without an owned
                // reference subsetting, or whose subsetted feature is null, are skipped, so the
                // count can be lower than the number of ends.
                return ConnectorEnd.Select(end => end.OwnedReferenceSubsetting).Where(subsetting => subsetting != null).Select(subsetting => subsetting.SubsettedFeature).RemoveNull();
            }
        }
        
        public IEnumerable<IMyFeature> TargetFeature
        {
            get
            {
                // Everything after the first related feature counts as a target; with fewer than
                // two related features there are none, e.g. three related features give two
                // targets.
                return RelatedFeature.Size() < 2 ? Enumerable.Empty<IMyFeature>() : RelatedFeature.SubSequence(2, RelatedFeature.Size()).AsOrderedSet();
            }
        }
     
        public IMyType DefaultFeaturingType
        {
            get
            {
                // Candidate featuring types come from every related feature, but a candidate is
                // kept only if all related features are featured within it.
                var featuringTypes = RelatedFeature.SelectMany(relatedFeature => relatedFeature.FeaturingType).Where(type => RelatedFeature.All(feature
                => feature.IsFeaturedWithin(type))).ToList();
                // Drops any candidate that is a supertype of another candidate, leaving the most
                // specific types; the first survivor wins and null means there is no common
                // featuring type.
                var t = featuringTypes.Where(type => !featuringTypes.Exists(
                other => other != type && ((IEnumerable<IMyType>)other.Supertypes(false)).Contains(type))).ToList();
                return t.IsEmpty() ? null : t.First();
            }
        }
        
        /// <summary>
        /// Convenience derived property to redefine "relatedElement". 
        /// - The union of the sources and targets of this ConnectorAsUsage.
        /// </summary>
        public IEnumerable<IMySysMLElement> RelatedElement
        {
            get
            {
                // Union removes duplicates, so an element that is both source and target appears
                // once.
                return Source.Union(Target);
            }
        }
        
        /// <summary>
        /// Retrieves all values of the attribute 'target'
        /// Sets all values of the attribute 'target', removes all old values
        /// </summary>
        public new IEnumerable<IMySysMLElement> Target
        {
            get
            {
                return GetOutReferences<IMySysMLElement>(global::nfd.ldx(32117));
            }
            
            set
            {
                // The setter replaces the stored values: old references are deleted first, and a
                // null value leaves the attribute empty.
                DeleteReference(global::nfd.ldx(32106), null);
                if (!(value == null)) {
                    {
                        IMySysMLElement t;
                        using (var ctv = value.GetEnumerator()) {
                            while (ctv.MoveNext()) {
                                t = ctv.Current;
                                AddReference(global::nfd.ldx(32106), t);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Retrieves all values of the attribute 'source'
        /// Sets all values of the attribute 'source', removes all old values
        /// </summary>
        public new IEnumerable<IMySysMLElement> Source
        {
            get
            {
                return GetOutReferences<IMySysMLElement>(global::nfd.ldx(32243));
            }
            
            set
            {
                // The setter replaces the stored values: old references are deleted first, and a
                // null value leaves the attribute empty.
                DeleteReference(global::nfd.ldx(32224), null);
                if (!(value == null)) {
                    {
                        IMySysMLElement t;
                        using (var ctv = value.GetEnumerator()) {
                            while (ctv.MoveNext()) {
                                t = ctv.Current;
                                AddReference(global::nfd.ldx(32224), t);
                            }
                        }
                    }
                }
            }
        }
        
        public IMySysMLElement OwningRelatedElement
        {
            get
            {
                // Yields null when the parent is not a SysML element.
                return ParentObject as IMySysMLElement;
            }
            
            set
            {
                ParentObject = value;
            }
        }
        
        public IEnumerable<IMySysMLElement> OwnedRelatedElement
        {
            get
            {
                return ChildObjects.OfType<IMySysMLElement>();
            }
            
            set
            {
                // Owned related elements are derived from the child objects and cannot be assigned
                // directly.
                throw new NotSupportedException();
            }
        }
        
        /// <summary>
        /// If true, this ConnectorAsUsage is implied to be part of its owner. See Subclause 7.4.5 for details.
        /// </summary>
        public bool IsImplied
        {
            get
            {
                // A missing stored value reads as false.
                return IntermediateObject.GetPropertyValue(global::nfd.ldx(31769), global::nfd.ldx(31759), false);
            }
            
            set
            {
                // The flag is stored as invariant text, so it reads back the same under any
                // culture.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty(global::nfd.ldx(31781), global::nfd.ldx(31839), value.ToInvariantString());
            }
        }
        #endregion
        
        public MyConnectorAsUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
    }
}
