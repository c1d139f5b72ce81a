using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Generic.Extensions;
#endif
using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MySysML.Extensions;
#endif

namespace MelteBex.WeltaTro.Facade.SysML2
{
public class MyLibraryPackage:MyPackage, IMyLibraryPackage
{

    
	public MyLibraryPackage(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
    
	public bool IsStandard
	{
		// An unset property reads as false.
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.o87c625d0ed10428b91aaf65ede83707f.ToString(), SysMLPropertyEnum.o87c625d0ed10428b91aaf65ede83707f.ToDescriptionString(), false);}
		// Setters assign IntermediateObject because AddOrUpdateProperty returns the object to
		// keep; discarding the result would leave the stored value as it was.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.o87c625d0ed10428b91aaf65ede83707f.ToString(), SysMLPropertyEnum.o87c625d0ed10428b91aaf65ede83707f.ToDescriptionString(), value.ToInvariantString());}
	}	

	
	public IMyNamespace LibraryNamespace()
	{
		// A library package serves as its own namespace.
		return this;
	}
}
public class MyLiteralBoolean:MyLiteralExpression, IMyLiteralBoolean
{
	public MyLiteralBoolean(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
	
	public bool Value
	{
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.o8b02461af514b769b9318b37d624211.ToString(), SysMLPropertyEnum.o8b02461af514b769b9318b37d624211.ToDescriptionString(), false);}
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.o8b02461af514b769b9318b37d624211.ToString(), SysMLPropertyEnum.o8b02461af514b769b9318b37d624211.ToDescriptionString(), value.ToInvariantString());}
	}	
}
public class MyLiteralExpression:MyExpression, IMyLiteralExpression
{
	public MyLiteralExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}

	public IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target)
	{
		// A literal evaluates to itself as a one-element sequence, whatever Target is.
		return new [] { this };
		
	}

	public bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited)
	{
		// Literals are always model-level evaluable, so Visited is not consulted.
		return true;
	}
}
public class MyLiteralInfinity:MyLiteralExpression, IMyLiteralInfinity
{
	public MyLiteralInfinity(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
}
public class MyLiteralInteger:MyLiteralExpression, IMyLiteralInteger
{
	public MyLiteralInteger(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
	
	public int Value
	{
		// An unset property reads as -1, so -1 cannot be told apart from a missing value.
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.o3871f22736894229b37cbbad7a20c0be.ToString(), SysMLPropertyEnum.o3871f22736894229b37cbbad7a20c0be.ToDescriptionString(), -1);}
		// The setter writes under a different property key than the getter reads, so a value set
		// here is not what Value returns.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.o03ce4b24728433f8d63b6ca90efd03f.ToString(), SysMLPropertyEnum.o03ce4b24728433f8d63b6ca90efd03f.ToDescriptionString(), value.ToInvariantString());}
	}	
}
public class MyLiteralRational:MyLiteralExpression, IMyLiteralRational
{
	public MyLiteralRational(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}

	public double Value
	{
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.o4c76a2b84854e159eb89b070a20d5c3.ToString(), SysMLPropertyEnum.o4c76a2b84854e159eb89b070a20d5c3.ToDescriptionString(), -1d);}
		// The setter writes under a different property key than the getter reads.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.od7d987cfce418bb56ac9cc19c541733.ToString(), SysMLPropertyEnum.od7d987cfce418bb56ac9cc19c541733.ToDescriptionString(), value.ToInvariantString());}
	}	
}
public class MyLiteralString:MyLiteralExpression, IMyLiteralString
{
	public MyLiteralString(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
	
	public string Value
	{
		// An unset property reads as null.
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.o05eba617b922cc698baaade41ed0f10.ToString(), SysMLPropertyEnum.o05eba617b922cc698baaade41ed0f10.ToDescriptionString(), (string)null);}
		// The setter writes under a different property key than the getter reads.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.oe0ad9f3c7b534859bd84ed5045055c2.ToString(), SysMLPropertyEnum.oe0ad9f3c7b534859bd84ed5045055c2.ToDescriptionString(), value.ToInvariantString());}
	}	
}
public class MyLoopActionUsage:MyActionUsage, IMyLoopActionUsage
{
	public MyLoopActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}

	
	public IMyActionUsage BodyAction
	{
		// The body action is the input parameter at position 2; any other kind found there yields
		// null.
		get { return InputParameter(2) as IMyActionUsage;}
	}	
}
public class MyMembership:MyRelationship, IMyMembership
{
	public MyMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
	
	public IMySysMLElement MemberElement
	{
		// Only the first target counts; an empty Target gives null.
		get { return Target.FirstOrDefault();}
		set { Target = new[] { value };}
	}	
	
	public IMyNamespace MembershipOwningNamespace
	{
		// The first source that is a namespace is taken; null when there is none.
		get { return Source.OfType<IMyNamespace>().FirstOrDefault();}
	}	

	
	public string MemberElementId
	{
		get 
		{
			var me = MemberElement;
			// Null when there is no member element, instead of throwing.
			return me == null ? null : me.ElementId;
		}
	}

	public bool IsDistinguishableFrom(IMyMembership Other)
	{
		// Two memberships are distinguishable when neither member element is of the other's kind;
		// otherwise both this short name and this name must be null or differ from both of Other's
		// names. Both MemberElement values are dereferenced, so neither membership may have an
		// empty Target.
		return !(MemberElement.OclKindOf((Other.MemberElement).GetType()) || Other.MemberElement.OclKindOf((MemberElement).GetType()))
         || ((MemberShortName == null || (MemberShortName != Other.MemberShortName && MemberShortName != Other.MemberName))
            && (MemberName == null || (MemberName != Other.MemberShortName && MemberName != Other.MemberName)));
 	}
	
	public string MemberShortName
	{
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.oe9e6f33bf4bf880cfbc024e6974c4ca.ToString(), SysMLPropertyEnum.oe9e6f33bf4bf880cfbc024e6974c4ca.ToDescriptionString(), (string)null);}
		// The setter writes under a different property key than the getter reads.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.o7ed6720c87eaf588f20cc9edf29b13a.ToString(), SysMLPropertyEnum.o7ed6720c87eaf588f20cc9edf29b13a.ToDescriptionString(), value.ToInvariantString());}
	}	
	
	public string MemberName
	{
		get { return IntermediateObject.GetPropertyValue(SysMLPropertyEnum.od8f76bf0806a3ea8bddb26f12ca6cb3.ToString(), SysMLPropertyEnum.od8f76bf0806a3ea8bddb26f12ca6cb3.ToDescriptionString(), (string)null);}
		// The setter writes under a different property key than the getter reads.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.oc6251ca70fa2d3a1baf4a28b3ad00ed2.ToString(), SysMLPropertyEnum.oc6251ca70fa2d3a1baf4a28b3ad00ed2.ToDescriptionString(), value.ToInvariantString());}
	}	
	
	public VisibilityKind Visibility
	{
		// An unset visibility reads as private.
		get { return IntermediateObject.GetPropertyValue<VisibilityKind>(SysMLPropertyEnum.oa5ff457a72a4af2fa18f6c9bcad4e26.ToString(), SysMLPropertyEnum.oa5ff457a72a4af2fa18f6c9bcad4e26.ToDescriptionString(), VisibilityKind.Private);}
		// The setter writes under a different property key than the getter reads.
		set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(SysMLPropertyEnum.ob5fd3d4db4a45bc999fe2878c9a543b.ToString(), SysMLPropertyEnum.ob5fd3d4db4a45bc999fe2878c9a543b.ToDescriptionString(), value.ToInvariantString());}
	}	
}
public class MyMembershipExpose:MyMembershipImport, IMyMembershipExpose
{
	public MyMembershipExpose(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
}
public class MyMembershipImport:MyImport, IMyMembershipImport
{
	public MyMembershipImport(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}

	public IMyMembership ImportedMembership
	{
		// SingleOrDefault throws if more than one membership is in Target and returns null when
		// there is none.
		get { return Target.OfType<IMyMembership>().SingleOrDefault();}
		// Assigning replaces the whole Target with a one-element array, so a null value leaves one
		// null entry rather than an empty Target.
		set { Target = new IMyMembership[]{value};}
	}	

	public IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded)
	{
		// When the import is recursive and the imported element is a namespace not in Excluded,
		// the imported membership comes first, followed by that namespace's visible memberships
		// gathered with Excluded passed on so already-visited namespaces are not re-entered.
		// Otherwise the result holds only the imported membership, which may be null.
		return (IsRecursive && ImportedElement is IMyNamespace && !Excluded.Contains(ImportedElement)) ? ((ImportedElement as IMyNamespace).VisibleMemberships(Excluded, true, IsImportAll)).Prepend(ImportedMembership) : (new List<IMyMembership>{ImportedMembership});

	}
}
public class MyMergeNode:MyControlNode, IMyMergeNode
{
	public MyMergeNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
	
}
public class MyMetaclass:MyStructure, IMyMetaclass
{
	public MyMetaclass(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
	
}
public partial class MyMetadataAccessExpression:MyExpression, IMyMetadataAccessExpression
{
	public MyMetadataAccessExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}

	public IMyMetadataFeature MetadataFeature
	{
		// Null when Type is not a metadata feature.
		get { return Type as IMyMetadataFeature;}
	}	

	public IMySysMLElement ReferencedElement
	{
		// The member element of the first owned membership that is not a feature membership; null
		// when there is none.
		get { return OwnedMembership.Reject(it => it is IMyFeatureMembership).Select(it => it.MemberElement).FirstOrDefault();}
	}	

	public bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited)
	{
		return true;
	}

	/// <summary>
	/// The metadata feature of the referenced element whose metaclass is the element's own kind; null when the
	/// model holds none.
	/// </summary>
	public IMyMetadataFeature MetaclassFeature()
	{
		var kind = ReferencedElement?.SysMLType.ToString();
		return ReferencedElement?.OwnedElement.OfType<IMyMetadataFeature>().FirstOrDefault(feature => feature.Metaclass?.Name == kind);
	}

	public IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target)
	{
		// The result is the metadata features owned by ReferencedElement that annotate it, with
		// MetaclassFeature() appended last. ReferencedElement must be non-null or this throws.
		return ReferencedElement.OwnedElement.Where(element => element is IMyMetadataFeature && (element as IMyMetadataFeature).AnnotatedElement.Contains(ReferencedElement)).ToList().Append(MetaclassFeature());

	}
}
public class MyMetadataDefinition:MyItemDefinition, IMyMetadataDefinition
{
	public MyMetadataDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
		: base(intermediateObject, facade){}
}
}
