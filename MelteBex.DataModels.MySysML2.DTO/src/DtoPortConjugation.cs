/*
 * Holds the state of a port conjugation as a plain property bag implementing IDtoBase: every
 * property reads or writes its own backing field with no checks, conversion or change
 * notification. Links to other elements are stored as Identity values, and multi-valued links as
 * sequences of them. No property is derived from another, so a caller must fill related ones
 * consistently. Properties can be set in any order and read before being set.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO {
    /// <summary>
    /// There is no constructor, so a new instance carries only the field initializers below. Fields
    /// without an initializer hold their default value until assigned.
    /// </summary>
    public class DtoPortConjugation : IDtoBase {
        /// <summary>
        /// OriginalType and ConjugatedType are separate fields, and setting one never changes the
        /// other.
        /// </summary>
        private Identity originalType;
        private Identity conjugatedType;
        /// <summary>
        /// OwningType, OwningRelatedElement and the owning fields further down are stored
        /// separately. Nothing keeps them in agreement with Owner.
        /// </summary>
        private Identity owningType;
        private Identity owningRelatedElement;
        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        private bool isImplied;
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        /// <summary>
        /// Null until assigned. Nothing checks its format or whether it is unique among instances.
        /// </summary>
        private string elementId;
        /// <summary>
        /// Each sequence field starts as an empty sequence, so a new instance can be enumerated
        /// without null checks. A setter that is passed null replaces that empty default with null.
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        /// <summary>
        /// Owner is kept apart from the owning fields above rather than worked out from them.
        /// </summary>
        private Identity owner;
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Aliases are plain strings, unlike the other multi-valued links, which are Identity
        /// sequences.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName and Name are four independent fields. Setting
        /// DeclaredName, for example, leaves Name unchanged.
        /// </summary>
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        /// <summary>
        /// Both flags default to false.
        /// </summary>
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        /// <summary>
        /// The port definition links are independent of OriginalType and ConjugatedType.
        /// </summary>
        private Identity originalPortDefinition;
        private Identity conjugatedPortDefinition;

        public Identity OriginalType {
            get {
                return this.originalType;
            }

            set {
                this.originalType = value;
            }
        }

        public Identity ConjugatedType {
            get {
                return this.conjugatedType;
            }

            set {
                this.conjugatedType = value;
            }
        }

        public Identity OwningType {
            get {
                return this.owningType;
            }

            set {
                this.owningType = value;
            }
        }

        /// <summary>
        /// The setter stores the sequence reference as given, without copying it. If a deferred
        /// LINQ query is assigned, it runs again on each enumeration, and later changes to a list
        /// that was passed in show through the getter.
        /// </summary>
        public IEnumerable<Identity> RelatedElement {
            get {
                return this.relatedElement;
            }

            set {
                this.relatedElement = value;
            }
        }

        /// <summary>
        /// Target and Source are not split out of RelatedElement. Each must be set on its own.
        /// </summary>
        public IEnumerable<Identity> Target {
            get {
                return this.target;
            }

            set {
                this.target = value;
            }
        }

        public IEnumerable<Identity> Source {
            get {
                return this.source;
            }

            set {
                this.source = value;
            }
        }

        public Identity OwningRelatedElement {
            get {
                return this.owningRelatedElement;
            }

            set {
                this.owningRelatedElement = value;
            }
        }

        public IEnumerable<Identity> OwnedRelatedElement {
            get {
                return this.ownedRelatedElement;
            }

            set {
                this.ownedRelatedElement = value;
            }
        }

        public bool IsImplied {
            get {
                return this.isImplied;
            }

            set {
                this.isImplied = value;
            }
        }

        public Identity OwningMembership {
            get {
                return this.owningMembership;
            }

            set {
                this.owningMembership = value;
            }
        }

        public Identity OwningRelationship {
            get {
                return this.owningRelationship;
            }

            set {
                this.owningRelationship = value;
            }
        }

        public Identity OwningNamespace {
            get {
                return this.owningNamespace;
            }

            set {
                this.owningNamespace = value;
            }
        }

        public string ElementId {
            get {
                return this.elementId;
            }

            set {
                this.elementId = value;
            }
        }

        /// <summary>
        /// OwnedRelationship and OwnedElement are stored separately, so adding to one does not
        /// update the other.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship {
            get {
                return this.ownedRelationship;
            }

            set {
                this.ownedRelationship = value;
            }
        }

        public Identity Owner {
            get {
                return this.owner;
            }

            set {
                this.owner = value;
            }
        }

        public IEnumerable<Identity> OwnedElement {
            get {
                return this.ownedElement;
            }

            set {
                this.ownedElement = value;
            }
        }

        public IEnumerable<Identity> Documentation {
            get {
                return this.documentation;
            }

            set {
                this.documentation = value;
            }
        }

        public IEnumerable<Identity> OwnedAnnotation {
            get {
                return this.ownedAnnotation;
            }

            set {
                this.ownedAnnotation = value;
            }
        }

        public IEnumerable<Identity> TextualRepresentation {
            get {
                return this.textualRepresentation;
            }

            set {
                this.textualRepresentation = value;
            }
        }

        /// <summary>
        /// Returns the stored reference, which is the shared empty sequence until a setter replaces
        /// it.
        /// </summary>
        public IEnumerable<string> AliasIds {
            get {
                return this.aliasIds;
            }

            set {
                this.aliasIds = value;
            }
        }

        public string DeclaredShortName {
            get {
                return this.declaredShortName;
            }

            set {
                this.declaredShortName = value;
            }
        }

        public string DeclaredName {
            get {
                return this.declaredName;
            }

            set {
                this.declaredName = value;
            }
        }

        public string ShortName {
            get {
                return this.shortName;
            }

            set {
                this.shortName = value;
            }
        }

        public string Name {
            get {
                return this.name;
            }

            set {
                this.name = value;
            }
        }

        /// <summary>
        /// Stored as given rather than built from Name and OwningNamespace. A caller that renames
        /// the element must update it as well.
        /// </summary>
        public string QualifiedName {
            get {
                return this.qualifiedName;
            }

            set {
                this.qualifiedName = value;
            }
        }

        public bool IsImpliedIncluded {
            get {
                return this.isImpliedIncluded;
            }

            set {
                this.isImpliedIncluded = value;
            }
        }

        public bool IsLibraryElement {
            get {
                return this.isLibraryElement;
            }

            set {
                this.isLibraryElement = value;
            }
        }

        /// <summary>
        /// Reads only its own field. It is not filled in from OriginalType when left unset.
        /// </summary>
        public Identity OriginalPortDefinition {
            get {
                return this.originalPortDefinition;
            }

            set {
                this.originalPortDefinition = value;
            }
        }

        /// <summary>
        /// Like OriginalPortDefinition, it holds its default until assigned and is never computed
        /// from ConjugatedType.
        /// </summary>
        public Identity ConjugatedPortDefinition {
            get {
                return this.conjugatedPortDefinition;
            }

            set {
                this.conjugatedPortDefinition = value;
            }
        }
    }
}
