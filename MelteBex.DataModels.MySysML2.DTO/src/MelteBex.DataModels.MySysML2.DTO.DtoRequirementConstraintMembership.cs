/*
 * Carries the data of one requirement constraint membership as a flat set of settable properties:
 * links to other elements are held as Identity values or sequences of them, and names and ids are
 * held as strings. Every property is a plain get and set over its own private field, with no
 * checks, conversion or events, so the object holds exactly what the last assignment stored. No
 * property is derived from another, so pairs such as OwnedMemberElement and OwnedMemberElementId,
 * or Name and DeclaredName, are filled separately and nothing here keeps them in agreement. No
 * call order is required, and any property read before it is set returns its field's starting
 * value.
 */
namespace MelteBex.DataModels.MySysML2.DTO;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The class declares no constructor, so a new instance starts with null strings, false flags,
/// empty sequences for the collection properties and the default of their type for the remaining
/// fields.
/// </summary>
public class DtoRequirementConstraintMembership : IDtoBase{
    /// <summary>
    /// Nothing initialises this field, so reading OwningType before any assignment returns the
    /// field's default.
    /// </summary>
    Identity? owningType;
    public Identity OwningType {
        get {
            return this.owningType;
        }
        set {
            this.owningType = value;
        }
    }

    Identity? ownedMemberFeature;
    public Identity OwnedMemberFeature {
        get {
            return this.ownedMemberFeature;
        }
        set {
            this.ownedMemberFeature = value;
        }
    }

    Identity? ownedMemberElement;
    public Identity OwnedMemberElement {
        get {
            return this.ownedMemberElement;
        }
        set {
            this.ownedMemberElement = value;
        }
    }

    /// <summary>
    /// This id is stored apart from OwnedMemberElement, and setting one does not update the other,
    /// so a caller filling both must keep them consistent itself.
    /// </summary>
    string? ownedMemberElementId;
    public string OwnedMemberElementId {
        get {
            return this.ownedMemberElementId;
        }
        set {
            this.ownedMemberElementId = value;
        }
    }

    string? ownedMemberShortName;
    public string OwnedMemberShortName {
        get {
            return this.ownedMemberShortName;
        }
        set {
            this.ownedMemberShortName = value;
        }
    }

    string? ownedMemberName;
    public string OwnedMemberName {
        get {
            return this.ownedMemberName;
        }
        set {
            this.ownedMemberName = value;
        }
    }

    /// <summary>
    /// MemberElementId and MemberElement are independent fields in the same way, and neither is
    /// computed from the other.
    /// </summary>
    string? memberElementId;
    public string MemberElementId {
        get {
            return this.memberElementId;
        }
        set {
            this.memberElementId = value;
        }
    }

    Identity? membershipOwningNamespace;
    public Identity MembershipOwningNamespace {
        get {
            return this.membershipOwningNamespace;
        }
        set {
            this.membershipOwningNamespace = value;
        }
    }

    string? memberShortName;
    public string MemberShortName {
        get {
            return this.memberShortName;
        }
        set {
            this.memberShortName = value;
        }
    }

    Identity? memberElement;
    public Identity MemberElement {
        get {
            return this.memberElement;
        }
        set {
            this.memberElement = value;
        }
    }

    string? memberName;
    public string MemberName {
        get {
            return this.memberName;
        }
        set {
            this.memberName = value;
        }
    }

    /// <summary>
    /// Until assigned, Visibility reports the default value of VisibilityKind rather than an absent
    /// value.
    /// </summary>
    VisibilityKind visibility;
    public VisibilityKind Visibility {
        get {
            return this.visibility;
        }
        set {
            this.visibility = value;
        }
    }

    /// <summary>
    /// The field starts as an empty sequence, so enumerating RelatedElement on a fresh object
    /// yields nothing. The setter keeps the reference it is given without copying it, so a lazily
    /// built sequence is evaluated again on each enumeration, and assigning null replaces the empty
    /// default.
    /// </summary>
    private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> RelatedElement {
        get {
            return this.relatedElement;
        }
        set {
            this.relatedElement = value;
        }
    }

    /// <summary>
    /// Target starts empty like relatedElement, and neither Target nor Source feeds RelatedElement
    /// or is computed from it.
    /// </summary>
    private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Target {
        get {
            return this.target;
        }
        set {
            this.target = value;
        }
    }

    private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Source {
        get {
            return this.source;
        }
        set {
            this.source = value;
        }
    }

    Identity? owningRelatedElement;
    public Identity OwningRelatedElement {
        get {
            return this.owningRelatedElement;
        }
        set {
            this.owningRelatedElement = value;
        }
    }

    private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRelatedElement {
        get {
            return this.ownedRelatedElement;
        }
        set {
            this.ownedRelatedElement = value;
        }
    }

    /// <summary>
    /// IsImplied is false until set, and it is not linked to IsImpliedIncluded, which is a separate
    /// flag.
    /// </summary>
    bool isImplied;
    public bool IsImplied {
        get {
            return this.isImplied;
        }
        set {
            this.isImplied = value;
        }
    }

    Identity? owningMembership;
    public Identity OwningMembership {
        get {
            return this.owningMembership;
        }
        set {
            this.owningMembership = value;
        }
    }

    Identity? owningRelationship;
    public Identity OwningRelationship {
        get {
            return this.owningRelationship;
        }
        set {
            this.owningRelationship = value;
        }
    }

    Identity? owningNamespace;
    public Identity OwningNamespace {
        get {
            return this.owningNamespace;
        }
        set {
            this.owningNamespace = value;
        }
    }

    string? elementId;
    public string ElementId {
        get {
            return this.elementId;
        }
        set {
            this.elementId = value;
        }
    }

    private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRelationship {
        get {
            return this.ownedRelationship;
        }
        set {
            this.ownedRelationship = value;
        }
    }

    Identity? owner;
    public Identity Owner {
        get {
            return this.owner;
        }
        set {
            this.owner = value;
        }
    }

    private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedElement {
        get {
            return this.ownedElement;
        }
        set {
            this.ownedElement = value;
        }
    }

    private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation {
        get {
            return this.documentation;
        }
        set {
            this.documentation = value;
        }
    }

    private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation {
        get {
            return this.ownedAnnotation;
        }
        set {
            this.ownedAnnotation = value;
        }
    }

    private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation {
        get {
            return this.textualRepresentation;
        }
        set {
            this.textualRepresentation = value;
        }
    }

    /// <summary>
    /// AliasIds is the only collection here that holds strings rather than Identity values, and it
    /// also starts empty.
    /// </summary>
    private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
    public IEnumerable<string> AliasIds {
        get {
            return this.aliasIds;
        }
        set {
            this.aliasIds = value;
        }
    }

    string? declaredShortName;
    public string DeclaredShortName {
        get {
            return this.declaredShortName;
        }
        set {
            this.declaredShortName = value;
        }
    }

    /// <summary>
    /// DeclaredName, ShortName, Name and QualifiedName are each stored as given. Name is not
    /// derived from DeclaredName, and QualifiedName is not built from any namespace, so setting one
    /// leaves the others unchanged.
    /// </summary>
    string? declaredName;
    public string DeclaredName {
        get {
            return this.declaredName;
        }
        set {
            this.declaredName = value;
        }
    }

    string? shortName;
    public string ShortName {
        get {
            return this.shortName;
        }
        set {
            this.shortName = value;
        }
    }

    string? name;
    public string Name {
        get {
            return this.name;
        }
        set {
            this.name = value;
        }
    }

    string? qualifiedName;
    public string QualifiedName {
        get {
            return this.qualifiedName;
        }
        set {
            this.qualifiedName = value;
        }
    }

    bool isImpliedIncluded;
    public bool IsImpliedIncluded {
        get {
            return this.isImpliedIncluded;
        }
        set {
            this.isImpliedIncluded = value;
        }
    }

    bool isLibraryElement;
    public bool IsLibraryElement {
        get {
            return this.isLibraryElement;
        }
        set {
            this.isLibraryElement = value;
        }
    }

    /// <summary>
    /// Kind stays at the default of RequirementConstraintKind until assigned, and setting it does
    /// not touch OwnedConstraint or ReferencedConstraint, which are filled independently.
    /// </summary>
    RequirementConstraintKind kind;
    public RequirementConstraintKind Kind {
        get {
            return this.kind;
        }
        set {
            this.kind = value;
        }
    }

    Identity? ownedConstraint;
    public Identity OwnedConstraint {
        get {
            return this.ownedConstraint;
        }
        set {
            this.ownedConstraint = value;
        }
    }

    /// <summary>
    /// Like OwnedConstraint, this holds a single Identity that stays at its default until assigned.
    /// Both constraint fields may be set at once, because nothing here chooses between them.
    /// </summary>
    Identity? referencedConstraint;
    public Identity ReferencedConstraint {
        get {
            return this.referencedConstraint;
        }
        set {
            this.referencedConstraint = value;
        }
    }
}
