using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.ModelTyping;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.Api.Data.Dtos;
using MelteBex.WeltaTro.Contracts.Api.Data.References;
using MelteBex.WeltaTro.Contracts.Api.Model;
using MelteBex.WeltaTro.Contracts.Api.Model.MetaData;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
  /// <summary>
  /// Plain property bag: every member stores exactly what is assigned and returns it unchanged. No
  /// property is computed from another, so Member, OwnedMember, Membership and ImportedMembership
  /// agree only if the caller fills them consistently.
  /// </summary>
  public class DtoNamespace: IDtoBase
  {
    Identity owningMembership;
    Identity owningRelationship;
    Identity owningNamespace;
    string elementId;
    /// <summary>
    /// Sequence fields start as empty sequences rather than null, so a freshly created instance can
    /// be enumerated at once. A setter given null stores null, and readers then meet null.
    /// </summary>
    private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
    Identity owner;
    private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
    private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
    string declaredShortName;
    string declaredName;
    string shortName;
    string name;
    string qualifiedName;
    /// <summary>
    /// Both flags stay false until assigned.
    /// </summary>
    bool isImpliedIncluded;
    bool isLibraryElement;
    private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
    private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();

    public Identity OwningMembership {
      get { return owningMembership; }
      set { owningMembership = value; }
    }

    public Identity OwningRelationship {
      get { return owningRelationship; }
      set { owningRelationship = value; }
    }

    public Identity OwningNamespace {
      get { return owningNamespace; }
      set { owningNamespace = value; }
    }

    public string ElementId {
      get { return elementId; }
      set { elementId = value; }
    }

    public IEnumerable<Identity> OwnedRelationship {
      get { return ownedRelationship; }
      // The caller's sequence is kept by reference, not copied. A lazy query assigned here runs
      // again on every enumeration and reflects later changes to its source.
      set { ownedRelationship = value; }
    }

    public Identity Owner {
      get { return owner; }
      set { owner = value; }
    }

    public IEnumerable<Identity> OwnedElement {
      get { return ownedElement; }
      set { ownedElement = value; }
    }

    public IEnumerable<Identity> Documentation {
      get { return documentation; }
      set { documentation = value; }
    }

    public IEnumerable<Identity> OwnedAnnotation {
      get { return ownedAnnotation; }
      set { ownedAnnotation = value; }
    }

    public IEnumerable<Identity> TextualRepresentation {
      get { return textualRepresentation; }
      set { textualRepresentation = value; }
    }

    public IEnumerable<string> AliasIds {
      get { return aliasIds; }
      set { aliasIds = value; }
    }

    public string DeclaredShortName {
      get { return declaredShortName; }
      set { declaredShortName = value; }
    }

    public string DeclaredName {
      get { return declaredName; }
      set { declaredName = value; }
    }

    public string ShortName {
      get { return shortName; }
      set { shortName = value; }
    }

    /// <summary>
    /// Name is not derived from DeclaredName, nor ShortName from DeclaredShortName. Each pair must
    /// be set separately.
    /// </summary>
    public string Name {
      get { return name; }
      set { name = value; }
    }

    /// <summary>
    /// Not built from Name or from the owner chain; it holds whatever the caller sets.
    /// </summary>
    public string QualifiedName {
      get { return qualifiedName; }
      set { qualifiedName = value; }
    }

    public bool IsImpliedIncluded {
      get { return isImpliedIncluded; }
      set { isImpliedIncluded = value; }
    }

    public bool IsLibraryElement {
      get { return isLibraryElement; }
      set { isLibraryElement = value; }
    }

    public IEnumerable<Identity> Membership {
      get { return membership; }
      set { membership = value; }
    }

    public IEnumerable<Identity> OwnedImport {
      get { return ownedImport; }
      set { ownedImport = value; }
    }

    public IEnumerable<Identity> Member {
      get { return member; }
      set { member = value; }
    }

    public IEnumerable<Identity> OwnedMember {
      get { return ownedMember; }
      set { ownedMember = value; }
    }

    public IEnumerable<Identity> OwnedMembership {
      get { return ownedMembership; }
      set { ownedMembership = value; }
    }

    public IEnumerable<Identity> ImportedMembership {
      get { return importedMembership; }
      set { importedMembership = value; }
    }
  }
}
