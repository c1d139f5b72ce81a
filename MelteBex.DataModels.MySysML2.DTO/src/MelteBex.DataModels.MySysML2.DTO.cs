#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
namespace MelteBex.DataModels.MySysML2.DTO
{
  /// <summary>
  /// Collection properties keep public setters so a whole sequence can be assigned when the DTO is
  /// filled from, or handed to, a repository adapter. The suppression stops the analyzer from
  /// flagging each of those setters.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification="Design decision for DTOs.")]
  public class DtoStateSubactionMembership : MelteBex.DataModels.MySysML2.DTO.IDtoBase
  {
    /// <summary>
    /// Identity and string fields have no initializer and stay null until set, which a consumer has
    /// to treat as not provided.
    /// </summary>
    private MelteBex.DataModels.MySysML2.DTO.Identity owningType;
    private MelteBex.DataModels.MySysML2.DTO.Identity ownedMemberFeature;
    private MelteBex.DataModels.MySysML2.DTO.Identity ownedMemberElement;
    /// <summary>
    /// Independent of ElementId and OwnedMemberElement. Nothing here ties this id to the element it
    /// is meant for.
    /// </summary>
    private string ownedMemberElementId;
    private string ownedMemberShortName;
    private string ownedMemberName;
    private string memberElementId;
    /// <summary>
    /// Kept apart from OwningNamespace. Setting one never updates the other, so whoever fills the
    /// DTO must keep both consistent where they should agree.
    /// </summary>
    private MelteBex.DataModels.MySysML2.DTO.Identity membershipOwningNamespace;
    private string memberShortName;
    private MelteBex.DataModels.MySysML2.DTO.Identity memberElement;
    private string memberName;
    /// <summary>
    /// Without assignment this holds the enum's zero value, so an unset visibility cannot be told
    /// apart from an explicit choice of that member.
    /// </summary>
    private MelteBex.DataModels.MySysML2.VisibilityKind visibility;
    /// <summary>
    /// Each sequence starts as Enumerable.Empty, so a new DTO enumerates as empty rather than null.
    /// That instance is read-only and shared, so callers must assign a new sequence instead of
    /// adding to it. A setter can still store null, and readers then get null back.
    /// </summary>
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> relatedElement = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> target = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> source = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    private MelteBex.DataModels.MySysML2.DTO.Identity owningRelatedElement;
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    /// <summary>
    /// Booleans default to false, so an unset flag reads the same as an explicit false.
    /// </summary>
    private bool isImplied;
    private MelteBex.DataModels.MySysML2.DTO.Identity owningMembership;
    private MelteBex.DataModels.MySysML2.DTO.Identity owningRelationship;
    private MelteBex.DataModels.MySysML2.DTO.Identity owningNamespace;
    private string elementId;
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRelationship = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    /// <summary>
    /// Owner, OwningRelatedElement, OwningMembership and OwningRelationship are separate fields,
    /// and no setter keeps them in step.
    /// </summary>
    private MelteBex.DataModels.MySysML2.DTO.Identity owner;
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedElement = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> documentation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedAnnotation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> textualRepresentation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
    /// <summary>
    /// Holds plain id strings, unlike the other sequences, which hold Identity values.
    /// </summary>
    private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
    private string declaredShortName;
    /// <summary>
    /// Separate from Name. Name is not computed from this value here, so both must be set when both
    /// are wanted.
    /// </summary>
    private string declaredName;
    private string shortName;
    private string name;
    private string qualifiedName;
    private bool isImpliedIncluded;
    private bool isLibraryElement;
    /// <summary>
    /// Also defaults to the enum's zero value, so an unset kind reads the same as one explicitly
    /// set to that member.
    /// </summary>
    private MelteBex.DataModels.MySysML2.StateSubactionKind kind;
    private MelteBex.DataModels.MySysML2.DTO.Identity action;
    public Identity OwningType
    {
      get
      {
        return this.owningType;
      }

      set
      {
        this.owningType = value;
      }
    }

    public Identity OwnedMemberFeature
    {
      get
      {
        return this.ownedMemberFeature;
      }

      set
      {
        this.ownedMemberFeature = value;
      }
    }

    public Identity OwnedMemberElement
    {
      get
      {
        return this.ownedMemberElement;
      }

      set
      {
        this.ownedMemberElement = value;
      }
    }

    /// <summary>The <i>elementId</i> to use for <i>ownedMemberElement</i> when it is constructed.</summary>
    public string OwnedMemberElementId
    {
      get
      {
        return this.ownedMemberElementId;
      }

      set
      {
        this.ownedMemberElementId = value;
      }
    }

    /// <summary>The <i>shortName</i> to use for <i>ownedMemberElement</i> when it is constructed.</summary>
    public string OwnedMemberShortName
    {
      get
      {
        return this.ownedMemberShortName;
      }

      set
      {
        this.ownedMemberShortName = value;
      }
    }

    /// <summary>The <i>name</i> to use for <i>ownedMemberElement</i> when it is constructed.</summary>
    public string OwnedMemberName
    {
      get
      {
        return this.ownedMemberName;
      }

      set
      {
        this.ownedMemberName = value;
      }
    }

    /// <summary>The <i>elementId</i> to use for this membership when it is constructed.</summary>
    public string MemberElementId
    {
      get
      {
        return this.memberElementId;
      }

      set
      {
        this.memberElementId = value;
      }
    }

    /// <summary>The namespace containing the memberships in which <i>Membership::memberElement</i> is defined to be a member under <i>Membership::memberName</i> or a member under aliases for that name.\n<i>owningNamespace</i> is redefined by the specialization</summary>
    public Identity MembershipOwningNamespace
    {
      get
      {
        return this.membershipOwningNamespace;
      }

      set
      {
        this.membershipOwningNamespace = value;
      }
    }

    /// <summary>The <i>shortName</i> to use for this membership when it is constructed.</summary>
    public string MemberShortName
    {
      get
      {
        return this.memberShortName;
      }

      set
      {
        this.memberShortName = value;
      }
    }

    public Identity MemberElement
    {
      get
      {
        return this.memberElement;
      }

      set
      {
        this.memberElement = value;
      }
    }

    /// <summary>The <i>name</i> to use for this membership when it is constructed.</summary>
    public string MemberName
    {
      get
      {
        return this.memberName;
      }

      set
      {
        this.memberName = value;
      }
    }

    /// <summary>The <i>visibility</i> to use for this membership when it is constructed.</summary>
    public VisibilityKind Visibility
    {
      get
      {
        return this.visibility;
      }

      set
      {
        this.visibility = value;
      }
    }

    public IEnumerable<Identity> RelatedElement
    {
      get
      {
        return this.relatedElement;
      }

      // The setters keep the reference they are given without copying it. Later changes to the
      // caller's collection show through here, and a deferred LINQ query runs again on every
      // enumeration.
      set
      {
        this.relatedElement = value;
      }
    }

    public IEnumerable<Identity> Target
    {
      get
      {
        return this.target;
      }

      set
      {
        this.target = value;
      }
    }

    public IEnumerable<Identity> Source
    {
      get
      {
        return this.source;
      }

      set
      {
        this.source = value;
      }
    }

    public Identity OwningRelatedElement
    {
      get
      {
        return this.owningRelatedElement;
      }

      set
      {
        this.owningRelatedElement = value;
      }
    }

    public IEnumerable<Identity> OwnedRelatedElement
    {
      get
      {
        return this.ownedRelatedElement;
      }

      set
      {
        this.ownedRelatedElement = value;
      }
    }

    /// <summary>Whether this <i>Membership</i> is implied rather than stated in the declaration of its owning <i>Namespace</i>.</summary>
    public bool IsImplied
    {
      get
      {
        return this.isImplied;
      }

      set
      {
        this.isImplied = value;
      }
    }

    public Identity OwningMembership
    {
      get
      {
        return this.owningMembership;
      }

      set
      {
        this.owningMembership = value;
      }
    }

    public Identity OwningRelationship
    {
      get
      {
        return this.owningRelationship;
      }

      set
      {
        this.owningRelationship = value;
      }
    }

    public Identity OwningNamespace
    {
      get
      {
        return this.owningNamespace;
      }

      set
      {
        this.owningNamespace = value;
      }
    }

    /// <summary>The id of the element in the specified format.</summary>
    public string ElementId
    {
      get
      {
        return this.elementId;
      }

      set
      {
        this.elementId = value;
      }
    }

    public IEnumerable<Identity> OwnedRelationship
    {
      get
      {
        return this.ownedRelationship;
      }

      set
      {
        this.ownedRelationship = value;
      }
    }

    public Identity Owner
    {
      get
      {
        return this.owner;
      }

      set
      {
        this.owner = value;
      }
    }

    public IEnumerable<Identity> OwnedElement
    {
      get
      {
        return this.ownedElement;
      }

      set
      {
        this.ownedElement = value;
      }
    }

    public IEnumerable<Identity> Documentation
    {
      get
      {
        return this.documentation;
      }

      set
      {
        this.documentation = value;
      }
    }

    public IEnumerable<Identity> OwnedAnnotation
    {
      get
      {
        return this.ownedAnnotation;
      }

      set
      {
        this.ownedAnnotation = value;
      }
    }

    public IEnumerable<Identity> TextualRepresentation
    {
      get
      {
        return this.textualRepresentation;
      }

      set
      {
        this.textualRepresentation = value;
      }
    }

    /// <summary>A list of the <i>elementIds</i> to use for the <i>memberAliases</i> of a <i>Membership</i> when it is constructed.</summary>
    public IEnumerable<string> AliasIds
    {
      get
      {
        return this.aliasIds;
      }

      set
      {
        this.aliasIds = value;
      }
    }

    /// <summary>A declaration of a <i>shortName</i> of the <i>memberElement</i> as given within this <i>OwningMembership</i>.</summary>
    public string DeclaredShortName
    {
      get
      {
        return this.declaredShortName;
      }

      set
      {
        this.declaredShortName = value;
      }
    }

    /// <summary>The declaration of the <i>name</i> of the <i>memberElement</i> as given within this <i>OwningMembership</i>.</summary>
    public string DeclaredName
    {
      get
      {
        return this.declaredName;
      }

      set
      {
        this.declaredName = value;
      }
    }

    public string ShortName
    {
      get
      {
        return this.shortName;
      }

      set
      {
        this.shortName = value;
      }
    }

    /// <summary>An <i>Element</i> name, either directly from an owning <i>Membership</i> or from the name of its owned <i>declaration</i>, if any.</summary>
    public string Name
    {
      get
      {
        return this.name;
      }

      set
      {
        this.name = value;
      }
    }

    /// <summary>The fully qualified name of the element. Derived from the names of all owning Namespaces of the member Element.</summary>
    public string QualifiedName
    {
      get
      {
        return this.qualifiedName;
      }

      // Stored as given. Nothing in this class derives it from the owning namespaces, so it is
      // only as current as the last assignment.
      set
      {
        this.qualifiedName = value;
      }
    }

    public bool IsImpliedIncluded
    {
      get
      {
        return this.isImpliedIncluded;
      }

      set
      {
        this.isImpliedIncluded = value;
      }
    }

    /// <summary>An <i>Element</i> is a <i>libraryElement</i> if it is contained, directly or indirectly, in a <i>LibraryPackage</i>.</summary>
    public bool IsLibraryElement
    {
      get
      {
        return this.isLibraryElement;
      }

      set
      {
        this.isLibraryElement = value;
      }
    }

    /// <summary>The kind of performance relationship represented by this state subaction (entry, do, or exit).</summary>
    public StateSubactionKind Kind
    {
      get
      {
        return this.kind;
      }

      set
      {
        this.kind = value;
      }
    }

    /// <summary>The action to be performed when the state is entered, exited, or for the duration of the state, depending on the kind.</summary>
    public Identity Action
    {
      get
      {
        return this.action;
      }

      // Held as an Identity only. Kind is not checked against it, so the pair is consistent only
      // if the caller makes it so.
      set
      {
        this.action = value;
      }
    }
  }
}
