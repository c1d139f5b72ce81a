using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// Root of the model, mapped to the name Element; every other interface here builds on it.
    /// </summary>
    [Mapping("Element")]
    public interface IMySysMLElement : IModelObject
    {
        /// <summary>
        /// Tells which SysML type an instance is without casting.
        /// </summary>
        AllSysMLTypes SysMLType { get; }
        
        /// <summary>
        /// The owning membership for an element is its single owning relationship that is also a membership.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.NavigationWithChecks, "OwningRelationship", "Membership")]
        IMyOwningMembership OwningMembership { get; }
        
        /// <summary>
        /// The owning relationship for an element is the single relationship whose target is that element through a single ownedRelatedElement. This means that the owningRelationship of an element represents the composite ownership of that element in the corresponding model.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = false)]
        IMyRelationship OwningRelationship { get; set; }
        
        /// <summary>
        /// Derived through Namespace with checks; null when the element has no owning namespace.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.NavigationWithChecks, "Namespace")]
        IMyNamespace OwningNamespace { get; }
        
        #region "Other references"
        /// <summary>
        /// Read-only and single-valued; it has no setter, unlike the other stored members.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = false)]
        string ElementId { get; }

        /// <summary>
        /// The composite owning side; OwnedElement is derived from these relationships.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = false)]
        IEnumerable<IMyRelationship> OwnedRelationship { get; set; }
        
        /// <summary>
        /// The owner of an element in a SysML model is the single relationship whose target is that element through a single ownedRelatedElement, if any. This means that the owner of an element is its owningRelationship if that is an OwningMembership, or is otherwise any other relationship that represents the composite ownership of that element in the corresponding model.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMySysMLElement Owner { get; }
        
        /// <summary>
        /// The ownedElement values of an element are all of the elements that are the relatedElements of its ownedRelationship values. That is, all of the elements that are directly owned through its ownedRelationship values.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMySysMLElement> OwnedElement { get; }
        
        /// <summary>
        /// The documentation values of an element are the Documentation annotations in the directly owned ownedAnnotation values of that element and its nested FeatureMemberships.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyDocumentation> Documentation {get;}
        /// <summary>
        /// Derived, so it cannot be assigned; an empty sequence means no annotations.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyAnnotation> OwnedAnnotation {get;}

        /// <summary>
        /// Derived and unbounded; an empty sequence means the element has no textual
        /// representations.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyTextualRepresentation> TextualRepresentation {get;}
        /// <summary>
        /// Stored, settable list of alternative identifiers; it may be empty.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = false)]
        IEnumerable<string> AliasIds {get;set;}
        #endregion

        /// <summary>
        /// Declared values are stored; ShortName and Name below are derived and read-only.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string DeclaredShortName {get;set;}

        [Constraint(LowerBound = 0, UpperBound = 1)]
        string DeclaredName {get;set;}
        
        /// <summary>
        /// May be null when nothing is declared; the effective value comes from EffectiveShortName.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string ShortName { get; }
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string Name { get; }
        /// <summary>
        /// Derived, so it changes when the owner or the names change.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string QualifiedName { get; } 
        /// <summary>
        /// Stored flag that sits beside the implied relationships.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsImpliedIncluded { get; set; }
        
        /// <summary>
        /// The result shall be true if this Element is a member of a LibraryPackage. Otherwise it shall be false.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool IsLibraryElement { get; }
        /// <summary>
        /// These are computed on each call rather than stored.
        /// </summary>
        string EscapedName();
        string EffectiveShortName();
        string EffectiveName();
        /// <summary>
        /// The result shall be the Package that is a libraryPackage and that is either this Element or an owner of this Element, as determined by repeatedly following the owningNamespace relationship from this Element until such a Package is found.
        /// </summary>
        IMyNamespace LibraryNamespace();
        /// <summary>
        /// Computed on each call and never stored.
        /// </summary>
        string Path();
    }
}
