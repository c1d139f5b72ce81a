using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MetaModelIds;
#endif
using MelteBex.DataModels.WeltaTro.ModelTyping;

namespace MelteBex.DataModels.MySysML2.DTO
{
  /// <summary>
  /// Every property passes straight through to its field with no validation or cross-field syncing,
  /// so the object holds whatever the caller assigns, even values that contradict each other.
  /// </summary>
  public class DtoEndFeatureMembership : IDtoBase
  {
    #region Fields

    private Identity owningType;
    /// <summary>
    /// The Identity link and the string id of the owned member element are kept apart; setting one
    /// never updates the other.
    /// </summary>
    private Identity ownedMemberElement;
    private string ownedMemberElementId;
    private string ownedMemberShortName;
    private string ownedMemberName;
    /// <summary>
    /// As with the owned member, MemberElementId and MemberElement are independent, and one is not
    /// filled in from the other.
    /// </summary>
    private string memberElementId;
    private Identity membershipOwningNamespace;
    private string memberShortName;
    private Identity memberElement;
    private string memberName;
    /// <summary>
    /// Left unset, this holds the enum's zero value.
    /// </summary>
    private VisibilityKind visibility;
    /// <summary>
    /// Collection fields start as empty sequences so a fresh instance can be enumerated without a
    /// null check; the setters do not guard against null, so assigning null brings that check back
    /// for every reader.
    /// </summary>
    private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
    private Identity owningRelatedElement;
    private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
    private bool isImplied;
    private Identity owningMembership;
    private Identity owningRelationship;
    private Identity owningNamespace;
    private string elementId;
    private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
    private Identity owner;
    private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
    private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
    /// <summary>
    /// Declared names and the effective ShortName and Name are separate fields; nothing here
    /// derives one from the other, so a null effective name stays null even when a declared name is
    /// set.
    /// </summary>
    private string declaredShortName;
    private string declaredName;
    private string shortName;
    private string name;
    private string qualifiedName;
    /// <summary>
    /// Distinct from IsImplied; both start as false and are set independently.
    /// </summary>
    private bool isImpliedIncluded;
    private bool isLibraryElement;
    private Identity ownedMemberFeature;

    #endregion

    #region Properties

    public Identity OwningType
    {
      get { return this.owningType; }
      set { this.owningType = value; }
    }

    public Identity OwnedMemberElement
    {
      get { return this.ownedMemberElement; }
      set { this.ownedMemberElement = value; }
    }

    public string OwnedMemberElementId
    {
      get { return this.ownedMemberElementId; }
      set { this.ownedMemberElementId = value; }
    }

    public string OwnedMemberShortName
    {
      get { return this.ownedMemberShortName; }
      set { this.ownedMemberShortName = value; }
    }

    public string OwnedMemberName
    {
      get { return this.ownedMemberName; }
      set { this.ownedMemberName = value; }
    }

    public string MemberElementId
    {
      get { return this.memberElementId; }
      set { this.memberElementId = value; }
    }

    public Identity MembershipOwningNamespace
    {
      get { return this.membershipOwningNamespace; }
      set { this.membershipOwningNamespace = value; }
    }

    public string MemberShortName
    {
      get { return this.memberShortName; }
      set { this.memberShortName = value; }
    }

    public Identity MemberElement
    {
      get { return this.memberElement; }
      set { this.memberElement = value; }
    }

    public string MemberName
    {
      get { return this.memberName; }
      set { this.memberName = value; }
    }

    public VisibilityKind Visibility
    {
      get { return this.visibility; }
      set { this.visibility = value; }
    }

    public IEnumerable<Identity> RelatedElement
    {
      get { return this.relatedElement; }
      // The sequence is stored by reference, not copied, so a lazy query passed in runs again on
      // each enumeration, and later changes to a caller's list show through here.
      set { this.relatedElement = value; }
    }

    public IEnumerable<Identity> Target
    {
      get { return this.target; }
      set { this.target = value; }
    }

    public IEnumerable<Identity> Source
    {
      get { return this.source; }
      set { this.source = value; }
    }

    public Identity OwningRelatedElement
    {
      get { return this.owningRelatedElement; }
      set { this.owningRelatedElement = value; }
    }

    public IEnumerable<Identity> OwnedRelatedElement
    {
      get { return this.ownedRelatedElement; }
      set { this.ownedRelatedElement = value; }
    }

    public bool IsImplied
    {
      get { return this.isImplied; }
      set { this.isImplied = value; }
    }

    public Identity OwningMembership
    {
      get { return this.owningMembership; }
      set { this.owningMembership = value; }
    }

    public Identity OwningRelationship
    {
      get { return this.owningRelationship; }
      set { this.owningRelationship = value; }
    }

    public Identity OwningNamespace
    {
      get { return this.owningNamespace; }
      set { this.owningNamespace = value; }
    }

    public string ElementId
    {
      get { return this.elementId; }
      set { this.elementId = value; }
    }

    public IEnumerable<Identity> OwnedRelationship
    {
      get { return this.ownedRelationship; }
      set { this.ownedRelationship = value; }
    }

    public Identity Owner
    {
      get { return this.owner; }
      set { this.owner = value; }
    }

    public IEnumerable<Identity> OwnedElement
    {
      get { return this.ownedElement; }
      set { this.ownedElement = value; }
    }

    public IEnumerable<Identity> Documentation
    {
      get { return this.documentation; }
      set { this.documentation = value; }
    }

    public IEnumerable<Identity> OwnedAnnotation
    {
      get { return this.ownedAnnotation; }
      set { this.ownedAnnotation = value; }
    }

    public IEnumerable<Identity> TextualRepresentation
    {
      get { return this.textualRepresentation; }
      set { this.textualRepresentation = value; }
    }

    public IEnumerable<string> AliasIds
    {
      get { return this.aliasIds; }
      set { this.aliasIds = value; }
    }

    public string DeclaredShortName
    {
      get { return this.declaredShortName; }
      set { this.declaredShortName = value; }
    }

    public string DeclaredName
    {
      get { return this.declaredName; }
      set { this.declaredName = value; }
    }

    public string ShortName
    {
      get { return this.shortName; }
      set { this.shortName = value; }
    }

    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    public string QualifiedName
    {
      get { return this.qualifiedName; }
      set { this.qualifiedName = value; }
    }

    public bool IsImpliedIncluded
    {
      get { return this.isImpliedIncluded; }
      set { this.isImpliedIncluded = value; }
    }

    public bool IsLibraryElement
    {
      get { return this.isLibraryElement; }
      set { this.isLibraryElement = value; }
    }

    public Identity OwnedMemberFeature
    {
      get { return this.ownedMemberFeature; }
      set { this.ownedMemberFeature = value; }
    }

    #endregion
  }
}
