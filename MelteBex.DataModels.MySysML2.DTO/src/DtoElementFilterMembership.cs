/*
 * Holds an element filter membership's data as plain mutable state. This covers identities and
 * strings for the owned member and the member, the membership's visibility and owning namespace,
 * the related, source and target sequences, the general element members it shares with DtoElement,
 * and a Condition reference. Every property simply reads or writes its own private field, so
 * properties can be set in any order and none updates another. Sequence fields start empty,
 * strings start null, flags start false and Visibility starts at the default of VisibilityKind. Id
 * and name strings sit next to the matching Identity fields, and nothing here keeps the two in
 * agreement.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// DTO class for ElementFilterMembership
    /// NO INHERITANCE!
    /// </summary>
    public class DtoElementFilterMembership : IDtoBase
    {

        /// <summary>
        /// Attribute OwnedMemberElement
        /// </summary>
        private Identity ownedMemberElement;
            /// <summary>
            /// Held apart from MemberElement. This class does not check that the two refer to the
            /// same item.
            /// </summary>
            public Identity OwnedMemberElement
            {
                get
            {
                    return ownedMemberElement;
                }
                set
            {
                    this.ownedMemberElement = value;
                }
            }

        /// <summary>
        /// Attribute OwnedMemberElementId
        /// </summary>
        private string ownedMemberElementId;
            /// <summary>
            /// A separate string, not read from OwnedMemberElement. If one is changed, the other
            /// keeps its old value.
            /// </summary>
            public string OwnedMemberElementId
            {
                get
            {
                    return ownedMemberElementId;
                }
                set
            {
                    this.ownedMemberElementId = value;
                }
            }

        /// <summary>
        /// Attribute OwnedMemberShortName
        /// </summary>
        private string ownedMemberShortName;
            /// <summary>
            /// Stored independently of ShortName and MemberShortName. None of these is copied from
            /// another.
            /// </summary>
            public string OwnedMemberShortName
            {
                get
            {
                    return ownedMemberShortName;
                }
                set
            {
                    this.ownedMemberShortName = value;
                }
            }

        /// <summary>
        /// Attribute OwnedMemberName
        /// </summary>
        private string ownedMemberName;
            /// <summary>
            /// Null until assigned. No member derives it from OwnedMemberElement.
            /// </summary>
            public string OwnedMemberName
            {
                get
            {
                    return ownedMemberName;
                }
                set
            {
                    this.ownedMemberName = value;
                }
            }

        /// <summary>
        /// Attribute MemberElementId
        /// </summary>
        private string memberElementId;
            /// <summary>
            /// Not kept in step with OwnedMemberElementId or MemberElement. A caller wanting them
            /// to agree has to set each one.
            /// </summary>
            public string MemberElementId
            {
                get
            {
                    return memberElementId;
                }
                set
            {
                    this.memberElementId = value;
                }
            }

        /// <summary>
        /// Attribute MembershipOwningNamespace
        /// </summary>
        private Identity membershipOwningNamespace;
            /// <summary>
            /// A separate field from OwningNamespace further down. Setting one leaves the other at
            /// its own value.
            /// </summary>
            public Identity MembershipOwningNamespace
            {
                get
            {
                    return membershipOwningNamespace;
                }
                set
            {
                    this.membershipOwningNamespace = value;
                }
            }

        /// <summary>
        /// Attribute MemberShortName
        /// </summary>
        private string memberShortName;
            /// <summary>
            /// Null until assigned, and independent of OwnedMemberShortName and ShortName.
            /// </summary>
            public string MemberShortName
            {
                get
            {
                    return memberShortName;
                }
                set
            {
                    this.memberShortName = value;
                }
            }

        /// <summary>
        /// Attribute MemberElement
        /// </summary>
        private Identity memberElement;
            /// <summary>
            /// Has no initializer, so it holds the default of Identity until set.
            /// </summary>
            public Identity MemberElement
            {
                get
            {
                    return memberElement;
                }
                set
            {
                    this.memberElement = value;
                }
            }

        /// <summary>
        /// Attribute MemberName
        /// </summary>
        private string memberName;
            /// <summary>
            /// Stored as given. It is neither compared with nor copied into OwnedMemberName or
            /// Name.
            /// </summary>
            public string MemberName
            {
                get
            {
                    return memberName;
                }
                set
            {
                    this.memberName = value;
                }
            }

        /// <summary>
        /// Attribute Visibility
        /// </summary>
        private VisibilityKind visibility;
            /// <summary>
            /// Starts at the default value of VisibilityKind because the field has no initializer.
            /// The setter stores any value given without checking it.
            /// </summary>
            public VisibilityKind Visibility
            {
                get
            {
                    return visibility;
                }
                set
            {
                    this.visibility = value;
                }
            }

        /// <summary>
        /// List of RelatedElement
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
            /// <summary>
            /// Not computed from Source and Target. All three sequences are set separately and may
            /// disagree.
            /// </summary>
            public IEnumerable<Identity> RelatedElement
            {
                get
            {
                    return relatedElement;
                }
                // Stores the reference itself, so a deferred query assigned here is re-run on
                // every enumeration.
                set
            {
                    this.relatedElement = value;
                }
            }

        /// <summary>
        /// List of Target
        /// </summary>
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
            /// <summary>
            /// Starts as an empty sequence. Assigning null replaces that default, and later reads
            /// then return null.
            /// </summary>
            public IEnumerable<Identity> Target
            {
                get
            {
                    return target;
                }
                set
            {
                    this.target = value;
                }
            }

        /// <summary>
        /// List of Source
        /// </summary>
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
            /// <summary>
            /// Starts empty. Its contents are not checked against Target or RelatedElement.
            /// </summary>
            public IEnumerable<Identity> Source
            {
                get
            {
                    return source;
                }
                set
            {
                    this.source = value;
                }
            }

        /// <summary>
        /// Attribute OwningRelatedElement
        /// </summary>
        private Identity owningRelatedElement;
            /// <summary>
            /// A single reference kept apart from OwnedRelatedElement. Nothing checks one against
            /// the other.
            /// </summary>
            public Identity OwningRelatedElement
            {
                get
            {
                    return owningRelatedElement;
                }
                set
            {
                    this.owningRelatedElement = value;
                }
            }

        /// <summary>
        /// List of OwnedRelatedElement
        /// </summary>
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
            /// <summary>
            /// Like the other sequences, it returns the last assigned reference rather than a copy,
            /// so changes to the source collection show through.
            /// </summary>
            public IEnumerable<Identity> OwnedRelatedElement
            {
                get
            {
                    return ownedRelatedElement;
                }
                set
            {
                    this.ownedRelatedElement = value;
                }
            }

        /// <summary>
        /// Attribute IsImplied
        /// </summary>
        private bool isImplied;
            /// <summary>
            /// Distinct from IsImpliedIncluded below. Each flag starts false and is set on its own.
            /// </summary>
            public bool IsImplied
            {
                get
            {
                    return isImplied;
                }
                set
            {
                    this.isImplied = value;
                }
            }

        /// <summary>
        /// Attribute OwningMembership
        /// </summary>
        private Identity owningMembership;
            /// <summary>
            /// OwningMembership, OwningRelationship, OwningNamespace and Owner are each plain
            /// fields. None is filled in from another or from MembershipOwningNamespace.
            /// </summary>
            public Identity OwningMembership
            {
                get
            {
                    return owningMembership;
                }
                set
            {
                    this.owningMembership = value;
                }
            }

        /// <summary>
        /// Attribute OwningRelationship
        /// </summary>
        private Identity owningRelationship;
            public Identity OwningRelationship
            {
                get
            {
                    return owningRelationship;
                }
                set
            {
                    this.owningRelationship = value;
                }
            }

        /// <summary>
        /// Attribute OwningNamespace
        /// </summary>
        private Identity owningNamespace;
            public Identity OwningNamespace
            {
                get
            {
                    return owningNamespace;
                }
                set
            {
                    this.owningNamespace = value;
                }
            }

        /// <summary>
        /// Attribute ElementId
        /// </summary>
        private string elementId;
            /// <summary>
            /// No format or uniqueness check. Whatever string is assigned is returned unchanged,
            /// and it is not tied to MemberElementId or OwnedMemberElementId.
            /// </summary>
            public string ElementId
            {
                get
            {
                    return elementId;
                }
                set
            {
                    this.elementId = value;
                }
            }

        /// <summary>
        /// List of OwnedRelationship
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
            /// <summary>
            /// Like every sequence property here, it starts empty and returns the last assigned
            /// reference, not a copy.
            /// </summary>
            public IEnumerable<Identity> OwnedRelationship
            {
                get
            {
                    return ownedRelationship;
                }
                set
            {
                    this.ownedRelationship = value;
                }
            }

        /// <summary>
        /// Attribute Owner
        /// </summary>
        private Identity owner;
            public Identity Owner
            {
                get
            {
                    return owner;
                }
                set
            {
                    this.owner = value;
                }
            }

        /// <summary>
        /// List of OwnedElement
        /// </summary>
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
            public IEnumerable<Identity> OwnedElement
            {
                get
            {
                    return ownedElement;
                }
                set
            {
                    this.ownedElement = value;
                }
            }

        /// <summary>
        /// List of Documentation
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
            public IEnumerable<Identity> Documentation
            {
                get
            {
                    return documentation;
                }
                set
            {
                    this.documentation = value;
                }
            }

        /// <summary>
        /// List of OwnedAnnotation
        /// </summary>
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
            public IEnumerable<Identity> OwnedAnnotation
            {
                get
            {
                    return ownedAnnotation;
                }
                set
            {
                    this.ownedAnnotation = value;
                }
            }

        /// <summary>
        /// List of TextualRepresentation
        /// </summary>
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
            public IEnumerable<Identity> TextualRepresentation
            {
                get
            {
                    return textualRepresentation;
                }
                set
            {
                    this.textualRepresentation = value;
                }
            }

        /// <summary>
        /// List of AliasIds
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
            /// <summary>
            /// Raw strings kept in the caller's order, duplicates included, separate from every
            /// Identity field.
            /// </summary>
            public IEnumerable<string> AliasIds
            {
                get
            {
                    return aliasIds;
                }
                set
            {
                    this.aliasIds = value;
                }
            }

        /// <summary>
        /// Attribute DeclaredShortName
        /// </summary>
        private string declaredShortName;
            public string DeclaredShortName
            {
                get
            {
                    return declaredShortName;
                }
                set
            {
                    this.declaredShortName = value;
                }
            }

        /// <summary>
        /// Attribute DeclaredName
        /// </summary>
        private string declaredName;
            /// <summary>
            /// Separate from Name and OwnedMemberName. Setting one does not change the others.
            /// </summary>
            public string DeclaredName
            {
                get
            {
                    return declaredName;
                }
                set
            {
                    this.declaredName = value;
                }
            }

        /// <summary>
        /// Attribute ShortName
        /// </summary>
        private string shortName;
            public string ShortName
            {
                get
            {
                    return shortName;
                }
                set
            {
                    this.shortName = value;
                }
            }

        /// <summary>
        /// Attribute Name
        /// </summary>
        private string name;
            public string Name
            {
                get
            {
                    return name;
                }
                set
            {
                    this.name = value;
                }
            }

        /// <summary>
        /// Attribute QualifiedName
        /// </summary>
        private string qualifiedName;
            /// <summary>
            /// Holds only the last assigned string. It is not rebuilt when OwningNamespace or Name
            /// change.
            /// </summary>
            public string QualifiedName
            {
                get
            {
                    return qualifiedName;
                }
                set
            {
                    this.qualifiedName = value;
                }
            }

        /// <summary>
        /// Attribute IsImpliedIncluded
        /// </summary>
        private bool isImpliedIncluded;
            public bool IsImpliedIncluded
            {
                get
            {
                    return isImpliedIncluded;
                }
                set
            {
                    this.isImpliedIncluded = value;
                }
            }

        /// <summary>
        /// Attribute IsLibraryElement
        /// </summary>
        private bool isLibraryElement;
            /// <summary>
            /// Starts false. Nothing in this class reads it.
            /// </summary>
            public bool IsLibraryElement
            {
                get
            {
                    return isLibraryElement;
                }
                set
            {
                    this.isLibraryElement = value;
                }
            }

        /// <summary>
        /// Attribute Condition
        /// </summary>
        private Identity condition;
            /// <summary>
            /// Holds the default of Identity until set. This class does not evaluate or check the
            /// condition it refers to.
            /// </summary>
            public Identity Condition
            {
                get
            {
                    return condition;
                }
                // Only stores the value. No other member of this class reads Condition.
                set
            {
                    this.condition = value;
                }
            }
    }
}
