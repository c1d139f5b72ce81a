using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
using MelteBex.WeltaTro.Facade.MySysML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    /// <summary>
    /// A type element read from a generic intermediate object. Membership and direction queries
    /// walk its supertypes recursively and carry exclusion sets to stop on cycles.
    /// </summary>
    public class MyType : MyNamespace, IMyType
    {
        public MyType(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
               : base(intermediateObject, facade)
        {
        }

        public IEnumerable<IMyFeature> InheritedFeature
        {
            get
            {
                return InheritedMembership.OfType<IMyFeatureMembership>().Select((IMyFeatureMembership membership) => membership.OwnedMemberFeature).RemoveNull();
            }
        }

        public IEnumerable<IMyFeature> DirectedFeature
        {
            get
            {
                return Feature.Where(HasDirection);
            }
        }

        public IEnumerable<IMyFeature> OwnedEndFeature
        {
            get
            {
                return OwnedFeature.Where((IMyFeature feature) =>
                {
                    // A null feature from OwnedFeature counts as not an end feature.
                    if (((feature == null ? 0 : 1) == 0))
                    {
                        return false;
                    }
                    return feature.IsEnd;
                });
            }
        }

        public IEnumerable<IMyFeature> Feature
        {
            get
            {
                return FeatureMembership.Select((IMyFeatureMembership membership) => membership.OwnedMemberFeature).RemoveNull();
            }
        }

        public IEnumerable<IMyFeature> OwnedFeature
        {
            get
            {
                // Null members are kept here, unlike in Feature. Callers filtering this sequence
                // must handle a null feature.
                return OwnedFeatureMembership?.Select((IMyFeatureMembership membership) => membership.OwnedMemberFeature) ?? Array.Empty<IMyFeature>();
            }
        }

        public IEnumerable<IMyFeature> Input
        {
            get
            {
                return Feature.Where(IsInputDirection);
            }
        }

        public IEnumerable<IMyFeature> Output
        {
            get
            {
                return Feature.Where(IsOutputDirection);
            }
        }

        public IEnumerable<IMyMembership> InheritedMembership
        {
            get
            {
                // Fresh exclusion sets are built on every read, so results are recomputed each
                // time and never cached.
                return InheritedMemberships((new HashSet<IMyNamespace>()), (new HashSet<IMyType>()), false);
            }
        }

        public IMyConjugation OwnedConjugator
        {
            get
            {
                return OwnedRelationship.OfType<IMyConjugation>().FirstOrDefault();
            }
        }

        public IEnumerable<IMyType> UnioningType
        {
            get
            {
                return OwnedUnioning.Select((IMyUnioning unioning) => unioning.UnioningType);
            }
        }

        public IEnumerable<IMyType> IntersectingType
        {
            get
            {
                return OwnedIntersecting.Select((IMyIntersecting intersecting) => intersecting.IntersectingType);
            }
        }

        public IMyMultiplicity Multiplicity
        {
            get
            {
                return OwnedMember.OfType<IMyMultiplicity>().FirstOrDefault();
            }
        }

        public IEnumerable<IMyMembership> VisibleMemberships(IEnumerable<IMyNamespace> Excluded, bool IsRecursive, bool IncludeAll)
        {
            IEnumerable<IMyMembership> r = Enumerable.Empty<IMyMembership>();
            IEnumerable<IMyMembership> inheritedMemberships = InheritedMemberships(Excluded.Including<IMyNamespace>(this), Enumerable.Empty<IMyType>(), IsRecursive);
            // Only public inherited memberships are visible. This type is added to the excluded
            // namespaces for the walk.
            IEnumerable<IMyMembership> publicMemberships = inheritedMemberships.Where((IMyMembership membership) => membership.Visibility == VisibilityKind.Public);
            return r.Union(publicMemberships);
        }

        public IEnumerable<IMyMembership> InheritableMemberships(IEnumerable<IMyNamespace> ExcludedNamespaces, IEnumerable<IMyType> ExcludedTypes, bool ExcludeImplied)
        {
            // This type joins the excluded types before supertypes are visited, so a cycle back to
            // it is cut. Supertypes already excluded are skipped.
            IEnumerable<IMyType> excludedTypes = ExcludedTypes.Including<IMyType>(this);
            return Supertypes(ExcludeImplied).Reject((IMyType supertype) =>
            {
                return excludedTypes.Includes<IMyType>(supertype);
            }).SelectMany((IMyType supertype) =>
            {
                return supertype.NonPrivateMemberships(ExcludedNamespaces, excludedTypes, ExcludeImplied);
            });
        }

        public IEnumerable<IMyMembership> NonPrivateMemberships(IEnumerable<IMyNamespace> ExcludedNamespaces, IEnumerable<IMyType> ExcludedTypes, bool ExcludeImplied)
        {
            IEnumerable<IMyMembership> publicMemberships = MembershipsOfVisibility(VisibilityKind.Public, ExcludedNamespaces);
            IEnumerable<IMyMembership> protectedMemberships = MembershipsOfVisibility(VisibilityKind.Protected, ExcludedNamespaces);
            IEnumerable<IMyMembership> inheritedMemberships = InheritedMemberships(ExcludedNamespaces, ExcludedTypes, ExcludeImplied);
            // Protected memberships are kept alongside public ones so they pass down the
            // inheritance chain. Union drops a membership reached twice.
            return publicMemberships.Union(protectedMemberships).Union(inheritedMemberships);
        }

        public IEnumerable<IMyMembership> RemoveRedefinedFeatures(IEnumerable<IMyMembership> Memberships)
        {
            return Enumerable.Empty<IMyMembership>();
        }

        public IEnumerable<IMyFeature> AllRedefinedFeaturesOf(IMyMembership Membership)
        {
            if ((Membership.MemberElement is IMyFeature))
            {
                return (Membership.MemberElement as IMyFeature).AllRedefinedFeatures();
            }
            // A member that is not a feature has no redefined features, so an empty set is
            // returned.
            return new HashSet<IMyFeature>();
        }

        public FeatureDirectionKind DirectionOf(IMyFeature Feature)
        {
            return DirectionOfExcluding(Feature, new HashSet<IMyFeature>());
        }

        public FeatureDirectionKind DirectionOfExcluding(IMyFeature Feature, IEnumerable<IMyType> Excluded)
        {
            // A feature owned here keeps its declared direction. A null feature falls through to
            // the supertypes and ends up with the default kind.
            if (Feature?.OwningType == this)
            {
                return Feature.Direction;
            }
            // Adding this type to the excluded set before recursing ends the walk on
            // specialization cycles. Each supertype passes the grown set further up the chain.
            IEnumerable<FeatureDirectionKind> directions = Supertypes(false).Excluding<IMyType>(Excluded.Including<IMyType>(this)).Select((IMyType supertype) =>
            {
                return supertype.DirectionOfExcluding(Feature, Excluded.Including<IMyType>(this));
            }).Where((FeatureDirectionKind direction) => direction != default(FeatureDirectionKind));
            if (directions.IsEmpty<FeatureDirectionKind>())
            {
                return default(FeatureDirectionKind);
            }
            FeatureDirectionKind inheritedDirection = directions.First<FeatureDirectionKind>();
            // Conjugation swaps the inherited direction. For example, an Input from the original
            // type reads as Output here. InOut, and any other kind, passes through unchanged.
            if ((!IsConjugated ? 0 : 1) != 0)
            {
                if (inheritedDirection == FeatureDirectionKind.In)
                {
                    return FeatureDirectionKind.Out;
                }
                if (inheritedDirection == FeatureDirectionKind.Out)
                {
                    return FeatureDirectionKind.In;
                }
            }
            return inheritedDirection;
        }

        public IEnumerable<IMyType> Supertypes(bool ExcludeImplied)
        {
            // A conjugated type takes only its conjugation's original type as supertype and
            // ignores its specializations. It expects an owned conjugation whenever the flag is
            // set.
            if (IsConjugated)
            {
                return new IMyType[] { OwnedConjugator.OriginalType };
            }
            if (!ExcludeImplied)
            {
                return (OwnedSpecialization.Select((IMySpecialization specialization) => specialization.General).RemoveNull());
            }
            return OwnedSpecialization.Select((IMySpecialization specialization) => specialization.General).RemoveNull().Reject((IMyType general) => general.IsImpliedIncluded);
        }

        public IEnumerable<IMyType> AllSupertypes()
        {
            HashSet<IMyType> supertypes = new HashSet<IMyType>();
            CollectSupertypes(this, supertypes);
            return supertypes;
        }

        private static void CollectSupertypes(IMyType type, HashSet<IMyType> visited)
        {
            foreach (IMyType supertype in type.Supertypes(false))
            {
                if (supertype != null && visited.Add(supertype))
                {
                    CollectSupertypes(supertype, visited);
                }
            }
        }

        public bool SpecializesFromLibrary(string LibraryTypeName)
        {
            // Returns false when the name does not resolve or resolves to something that is not a
            // type.
            IMyMembership libraryMembership = ResolveGlobal(LibraryTypeName);
            if ((libraryMembership != null))
            {
                if (libraryMembership.MemberElement.OclIsKindOf<IMyType>())
                {
                    return Specializes(libraryMembership.MemberElement.OclAsType<IMyType>());
                }
            }
            return false;
        }

        public IEnumerable<IMyMultiplicity> Multiplicities()
        {
            // An owned multiplicity overrides the inherited ones. Otherwise each direct general's
            // own multiplicity is taken, skipping generals without one.
            if ((Multiplicity != null))
            {
                return new IMyMultiplicity[] { Multiplicity };
            }
            return OwnedSpecialization.Select((IMySpecialization specialization) => specialization.General?.Multiplicity).Where((IMyMultiplicity multiplicity) => (multiplicity != null));
        }

        public IEnumerable<IMyType> DifferencingType
        {
            get
            {
                return differencingType ?? OwnedDifferencing.Select((IMyDifferencing differencing) => differencing.DifferencingType);
            }
        }

        public IEnumerable<IMySpecialization> OwnedSpecialization
        {
            get
            {
                // Only specializations whose specific side is this type count, even if another
                // specialization is held among the owned relationships.
                return OwnedRelationship.OfType<IMySpecialization>().Where(IsOwnSpecialization);
            }
        }

        public IEnumerable<IMyFeatureMembership> OwnedFeatureMembership
        {
            get
            {
                return OwnedRelationship.OfType<IMyFeatureMembership>();
            }
        }

        public bool IsAbstract
        {
            get
            {
                // A missing property reads as false.
                return IntermediateObject.GetPropertyValue(global::nfd.ldx(29656), global::nfd.ldx(29680), false);
            }
            set
            {
                // The value is stored as an invariant-culture string. The updated object is
                // written back to IntermediateObject.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty(global::nfd.ldx(29672), global::nfd.ldx(29213), value.ToInvariantString());
            }
        }

        public IEnumerable<IMyFeature> EndFeature
        {
            get
            {
                return Feature.Where((IMyFeature feature) => feature.IsEnd);
            }
        }

        public bool IsSufficient
        {
            get
            {
                return IntermediateObject.GetPropertyValue(global::nfd.ldx(29205), global::nfd.ldx(29259), false);
            }
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty(global::nfd.ldx(29251), global::nfd.ldx(29288), value.ToInvariantString());
            }
        }

        public bool IsConjugated
        {
            get
            {
                return IntermediateObject.GetPropertyValue(global::nfd.ldx(29280), global::nfd.ldx(29397), false);
            }
        }

        public IEnumerable<IMyIntersecting> OwnedIntersecting
        {
            get
            {
                return OwnedRelationship.OfType<IMyIntersecting>();
            }
        }

        public IEnumerable<IMyUnioning> OwnedUnioning
        {
            get
            {
                return OwnedRelationship.OfType<IMyUnioning>();
            }
        }

        public IEnumerable<IMyDisjoining> OwnedDisjoining
        {
            get
            {
                return OwnedRelationship.OfType<IMyDisjoining>();
            }
        }

        public IEnumerable<IMyFeatureMembership> FeatureMembership
        {
            get
            {
                // Owned feature memberships come first. Union removes a membership that also
                // appears among the inherited ones.
                return OwnedFeatureMembership.Union(InheritedMembership.OfType<IMyFeatureMembership>());
            }
        }

        public IEnumerable<IMyDifferencing> OwnedDifferencing
        {
            get
            {
                return OwnedRelationship.OfType<IMyDifferencing>();
            }
        }

        public IEnumerable<IMyMembership> InheritedMemberships(IEnumerable<IMyNamespace> ExcludedNamespaces, IEnumerable<IMyType> ExcludedTypes, bool ExcludeImplied)
        {
            return RemoveRedefinedFeatures(InheritableMemberships(ExcludedNamespaces, ExcludedTypes, ExcludeImplied));
        }

        /// <summary>
        /// A conjugated type answers through its original type.
        /// </summary>
        public bool Specializes(IMyType Supertype)
        {
            if ((!IsConjugated ? 0 : 1) == 0)
            {
                // The generals returned by Supertypes(false) are checked, directly and transitively.
                return AllSupertypes().Contains<IMyType>(Supertype);
            }
            return OwnedConjugator.OriginalType.Specializes(Supertype);
        }

        public bool IsCompatibleWith(IMyType OtherType)
        {
            return Specializes(OtherType);
        }

        private bool HasDirection(IMyFeature feature)
        {
            return DirectionOf(feature) != default(FeatureDirectionKind);
        }

        private bool IsInputDirection(IMyFeature feature)
        {
            FeatureDirectionKind direction = DirectionOf(feature);
            // InOut counts as both an input and an output.
            return direction == FeatureDirectionKind.In || direction == FeatureDirectionKind.Inout;
        }

        private bool IsOutputDirection(IMyFeature feature)
        {
            FeatureDirectionKind direction = DirectionOf(feature);
            return direction == FeatureDirectionKind.Out || direction == FeatureDirectionKind.Inout;
        }

        private readonly IEnumerable<IMyType> differencingType;

        private bool IsOwnSpecialization(IMySpecialization specialization)
        {
            return specialization.Specific == this;
        }
    }
}
