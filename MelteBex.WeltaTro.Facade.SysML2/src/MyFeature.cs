using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public partial class MyFeature : MyType, IMyFeature
	{
		/// <summary>
		/// Never assigned in the shown code, so EndOwningType is always null here.
		/// </summary>
		private readonly IMyType endOwningType;
		
		public                           				MyFeature(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		public IMyType OwningType
		{
			get
			{
				var membership = OwningFeatureMembership;
				if (((object)membership == null ? 0 : 1) == 0)
				{
					return null;
				}
				return membership.OwningType;
			}
		}
		
		public IMyFeatureMembership OwningFeatureMembership
		{
			get
			{
				return OwningMembership as IMyFeatureMembership;
			}
		}
		
		public bool SubsetsChain(IMyFeature First, IMyFeature Second)
		{
			// Only chains of two or more features count; the supertype chain must start at First
			// and end at Second, and the features in between are not checked.
			return AllSupertypes().OfType<IMyFeature>().Any(supertype =>
			                                                	((supertype.ChainingFeature.Skip(1).Any()) == (true)) && ((object)supertype.ChainingFeature.First() == (object)First) && ((object)supertype.ChainingFeature.Last() == (object)Second));
		}
		
		public IEnumerable<IMyType> Type
		{
			get
			{
				var types = TypingFeatures().SelectMany(typingFeature => typingFeature.OwnedTyping?.Select(typing => typing?.Type));
				// Keeps only the most specific types: any type that another listed type
				// specializes is dropped, so with types A and B where B specializes A, only B
				// remains.
				return types.Reject(type => types.Exists(other => (other != type) && other.Specializes(type)));
			}
		}
		
		public IEnumerable<IMyFeature> ChainingFeature
		{
			get
			{
				return OwnedFeatureChaining.Select(chaining => chaining.ChainingFeature).RemoveNull();
			}
		}
		
		public IMyCrossSubsetting OwnedCrossSubsetting
		{
			get
			{
				return OwnedSubsetting.OfType<IMyCrossSubsetting>().FirstOrDefault();
			}
		}
		
		public IMyReferenceSubsetting OwnedReferenceSubsetting
		{
			get
			{
				return OwnedSubsetting.OfType<IMyReferenceSubsetting>().FirstOrDefault();
			}
		}
		
		public IMyFeature CrossFeature
		{
			get
			{
				if ((OwnedCrossSubsetting != null))
				{
					// Skip(1) takes the second feature of the crossed feature's chain; a chain
					// shorter than two gives null.
					return OwnedCrossSubsetting.CrossedFeature.ChainingFeature.Skip(1).FirstOrDefault();
				}
				return null;
			}
		}
		
		public string EffectiveShortName()
		{
			// Falls back to the naming feature only when both declared names are null; if just one
			// is set, the other is returned as declared, possibly null.
			if (((DeclaredShortName == null ? 0 : 1) == 0) && ((DeclaredName == null ? 0 : 1) == 0))
			{
				var namingFeature = NamingFeature();
				if (((object)namingFeature == null ? 0 : 1) == 0)
				{
					return null;
				}
				return namingFeature.EffectiveShortName();
			}
			return DeclaredShortName;
		}
		
		/// <summary>
		/// Same rule as EffectiveShortName: a declared short name alone blocks the fallback, so the
		/// name can be null even when a redefined feature has one.
		/// </summary>
		public string EffectiveName()
		{
			if (((DeclaredShortName == null ? 0 : 1) == 0) && ((DeclaredName == null ? 0 : 1) == 0))
			{
				var namingFeature = NamingFeature();
				if (((object)namingFeature == null ? 0 : 1) == 0)
				{
					return null;
				}
				return namingFeature.EffectiveName();
			}
			return DeclaredName;
		}
		
		public IEnumerable<IMyType> Supertypes(bool ExcludeImplied)
		{
			var supertypes = this.OclAsType<IMyType>().Supertypes(ExcludeImplied);
			// An unchained feature is its own target, so it is not added again as its own
			// supertype.
			if ((object)FeatureTarget == (object)this)
			{
				return supertypes;
			}
			return supertypes.Append(FeatureTarget);
		}
		
		public bool Redefines(IMyFeature RedefinedFeature)
		{
			return OwnedRedefinition.Select(redefinition => redefinition.RedefinedFeature).Contains(RedefinedFeature);
		}
		
		public bool RedefinesFromLibrary(string LibraryFeatureName)
		{
			// The library name is resolved globally; if it does not resolve to a feature, null is
			// passed and the match depends on whether a redefinition has a null target.
			return Redefines(ResolveGlobal(LibraryFeatureName).MemberElement as IMyFeature);
		}
		
		public bool IsCompatibleWith(IMyType OtherType)
		{
			if (Specializes(OtherType) == (false))
			{
				// Falls back to a structural match only when both sides own no features, this
				// feature has some feature supertype, and a redefined feature is shared; then
				// access decides the result.
				if (((AllSupertypes().OfType<IMyFeature>().Any()) == (true)) && ((OwnedFeature.IsEmpty()) == (true)) && ((OtherType.OwnedFeature.IsEmpty()) == (true)) && ((OwnedRedefinition.Select(redefinition => redefinition.RedefinedFeature).RemoveNull().SelectMany(redefined => redefined.AllRedefinedFeatures()).Exists(redefined => ((OtherType as IMyFeature).AllRedefinedFeatures().Contains(redefined)))) == (true)))
				{
					return CanAccess(OtherType as IMyFeature);
				}
				return false;
			}
			return true;
		}
		
		public IEnumerable<IMyFeature> TypingFeatures()
		{
			// When the conjugator's original type is a feature, that feature alone supplies the
			// typings and subsettings are ignored.
			if (((  OwnedConjugator?.OriginalType?.OclIsKindOf<IMyFeature>()) == (true)))
			{
				return new IMyFeature[] {OwnedConjugator.OriginalType.OclAsType<IMyFeature>()};
			}
			// Any other conjugated feature takes no types from typing features.
			if ((IsConjugated == (true)))
			{
				return Enumerable.Empty<IMyFeature>();
			}
			// Cross subsettings are left out, so crossing never contributes types.
			var subsettedFeatures = (OwnedSubsetting.Reject(subsetting => subsetting.OclIsKindOf<IMyCrossSubsetting>()).Select(subsetting => subsetting.SubsettedFeature).OfType<IMyFeature>());
			if ((ChainingFeature.IsEmpty()) == (false))
			{
				// A chained feature is also typed by the last feature in its chain, so that
				// feature's types flow into Type.
				return subsettedFeatures.Append(ChainingFeature.Last());
			}
			return subsettedFeatures;
		}
		
		public IEnumerable<IMyType> AsCartesianProduct()
		{
			var foreignTypes = FeaturingType.Where(featuringType => ((object)((IMySysMLElement)featuringType).Owner == (object)this) == (false));
			var ownedFeatures = FeaturingType.Where(featuringType => (object)((IMySysMLElement)featuringType).Owner == (object)this).SelectByKind<IMyFeature>();
			return foreignTypes.Union(ownedFeatures.SelectMany(feature => feature.AsCartesianProduct())).Union(Type);
		}
		
		public IMyFeature OwnedCrossFeature()
		{
			// Only an end feature with an owning type can own a cross feature; any other feature
			// gets null.
			if ((IsEnd == (true)) && ((OwningType != null) == (true)))
			{
				// The second Reject drops every member that sits in a feature membership.
				return OwnedMember.OfType<IMyFeature>().Reject(member => ((member is IMyMultiplicity) != (false)) || ((member is IMyMetadataFeature) != (false)) || ((member is IMyFeatureValue) != (false))).Reject(member => (member.OwningMembership is IMyFeatureMembership) == (true)).FirstOrDefault();
			}
			return null;
		}
		
		public IEnumerable<IMyFeature> AllRedefinedFeatures()
		{
			// The feature itself comes first, so every feature counts as redefining itself and the
			// result is never empty.
			return OwnedRedefinition.Select(redefinition => redefinition.RedefinedFeature).RemoveNull().SelectMany(redefined => redefined.AllRedefinedFeatures()).Prepend(this);
		}
		
		public bool CanAccess(IMyFeature Feature)
		{
			var occurrences = ResolveGlobal("Occurrences::occurrences").MemberElement;
			// Looks two levels out: the featuring types of this feature's featuring features.
			var featuringTypes = FeaturingType.OfType<IMyFeature>().SelectMany(featuringFeature => featuringFeature.FeaturingType);
			return featuringTypes.Any(featuringType => Feature.IsFeaturedWithin(featuringType));
		}
		
		public bool IsFeaturingType(IMyType Type)
		{
			// A non-variable feature with an owner is featured only by that owner.
			if ((OwningType != null) == (true) && ((IsVariable) == (false)))
			{
				return Type == OwningType;
			}
			// Features owned directly by Anything are featured by the occurrences library feature.
			if ((OwningType == ResolveGlobal("Anything::anything").MemberElement))
			{
				return Type == ResolveGlobal("Occurrences::occurrences").MemberElement;
			}
			var typeFeature = Type.OclAsType<IMyFeature>();
			if (((Type.OclIsKindOf<IMyFeature>()) == (true)) && ((typeFeature.FeaturingType.Includes(OwningType)) == (true)))
			{
				return typeFeature.RedefinesFromLibrary("Occurrences::occurrences");
			}
			return false;
		}
		
		public IEnumerable<IMyType> FeaturingType
		{
			get
			{
				var featuringTypes = Feature.SelectMany(feature => feature.Type);
				if ((ChainingFeature.IsEmpty()) == (true))
				{
					return featuringTypes;
				}
				// A chained feature is also featured wherever its first chained feature is
				// featured, with duplicates removed.
				return featuringTypes.Union(ChainingFeature.First().FeaturingType).AsOrderedSet();
			}
		}
		
		public bool IsUnique
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsUniqueScope, ConstIsUnique, false);
			}
			set
			{
				// Flags are stored as invariant strings and read back with false as the default
				// when unset.
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsUniqueScope, ConstIsUnique, value.ToInvariantString());
			}
		}
		
		public bool IsOrdered
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsOrderedScope, ConstIsOrdered, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsOrderedScope, ConstIsOrdered, value.ToInvariantString());
			}
		}
		
		public IEnumerable<IMyRedefinition> OwnedRedefinition
		{
			get
			{
				return OwnedSubsetting.OfType<IMyRedefinition>();
			}
		}
		
		public IEnumerable<IMySubsetting> OwnedSubsetting
		{
			get
			{
				return OwnedSpecialization.OfType<IMySubsetting>();
			}
		}
		
		public bool IsComposite
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsCompositeScope, ConstIsComposite, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsCompositeScope, ConstIsComposite, value.ToInvariantString());
			}
		}
		
		public bool IsEnd
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsEndScope, ConstIsEnd, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsEndScope, ConstIsEnd, value.ToInvariantString());
			}
		}
		
		public IMyType EndOwningType
		{
			get
			{
				return endOwningType;
			}
		}
		
		public IEnumerable<IMyFeatureTyping> OwnedTyping
		{
			get
			{
				return OwnedSpecialization.OfType<IMyFeatureTyping>();
			}
		}
		
		public IEnumerable<IMyTypeFeaturing> OwnedTypeFeaturing
		{
			get
			{
				return OwnedRelationship.OfType<IMyTypeFeaturing>().Where(typeFeaturing => (typeFeaturing.FeatureOfType == this) == (true));
			}
		}
		
		public bool IsDerived
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsDerivedScope, ConstIsDerived, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsDerivedScope, ConstIsDerived, value.ToInvariantString());
			}
		}
		
		public IEnumerable<IMyFeatureInverting> OwnedFeatureInverting
		{
			get
			{
				return OwnedRelationship.OfType<IMyFeatureInverting>().Where(inverting => (inverting.FeatureInverted == this) == (true));
			}
		}
		
		public IEnumerable<IMyFeatureChaining> OwnedFeatureChaining
		{
			get
			{
				return OwnedRelationship.OfType<IMyFeatureChaining>();
			}
		}
		
		public bool IsPortion
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsPortionScope, ConstIsPortion, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsPortionScope, ConstIsPortion, value.ToInvariantString());
			}
		}
		
		public bool IsVariable
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsVariableScope, ConstIsVariable, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsVariableScope, ConstIsVariable, value.ToInvariantString());
			}
		}
		
		public bool IsConstant
		{
			get
			{
				return IntermediateObject.GetPropertyValue(ConstIsConstantScope, ConstIsConstant, false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstIsConstantScope, ConstIsConstant, value.ToInvariantString());
			}
		}
		
		public IMyFeature FeatureTarget
		{
			get
			{
				if (((ChainingFeature.IsEmpty()) == (false)))
				{
					return ChainingFeature.Last();
				}
				IMyFeature target = this;
				return target;
			}
		}
		
		public FeatureDirectionKind Direction
		{
			get
			{
				// An unset direction reads as the enum's default value.
				return IntermediateObject.GetPropertyValue<FeatureDirectionKind>(ConstDirectionScope, ConstDirection, default(FeatureDirectionKind));
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(ConstDirectionScope, ConstDirection, value.ToInvariantString());
			}
		}
		
		public FeatureDirectionKind DirectionFor(IMyType Type)
		{
			return Type.DirectionOf(this);
		}
		
		public IMyFeature NamingFeature()
		{
			if ((OwnedRedefinition.IsEmpty()) == (false))
			{
				// The first owned redefinition names the feature; later redefinitions are not
				// consulted.
				return OwnedRedefinition.ElementAt(0).RedefinedFeature;
			}
			return null;
		}
		
		public bool IsCartesianProduct()
		{
			// Requires exactly one type and exactly one featuring type; the recursion then
			// succeeds only if that featuring type is a feature that is itself a Cartesian
			// product.
			if ((Type.Count() == 1) && ((FeaturingType.Count() != 1) == (false)) && (((((IMySysMLElement)FeaturingType.First()).Owner == this) == (false)) || ((FeaturingType.First() is IMyFeature) == (true))))
			{
				return (FeaturingType.First() as IMyFeature)?.IsCartesianProduct() == true;
			}
			return false;
		}
		
		public bool IsOwnedCrossFeature()
		{
			if ((OwningNamespace != null) == (true) && ((OwningNamespace is IMyFeature) == (true)))
			{
				return (OwningNamespace as IMyFeature).OwnedCrossFeature() == this;
			}
			return false;
		}
		
		public bool IsFeaturedWithin(IMyType Type)
		{
			if (Type == null)
			{
				// With no type given, the feature must be featured only by Anything; an empty
				// featuring set also passes.
				return FeaturingType.All(featuringType => featuringType == ResolveGlobal("Anything::anything").MemberElement);
			}
			if ((FeaturingType.All(featuringType => Type.IsCompatibleWith(featuringType))) == (false))
			{
				// A variable feature is still featured within any type that specializes its owning
				// type.
				if ((IsVariable == (false)) || (Type.Specializes(OwningType) == (false)))
				{
					// A chain starting at a variable feature is featured within any type that
					// specializes that first feature's owner.
					if (ChainingFeature.NotEmpty() && (ChainingFeature.First().IsVariable == (true)))
					{
						return Type.Specializes(ChainingFeature.First().OwningType);
					}
					return false;
				}
			}
			return true;
		}
	}
}
