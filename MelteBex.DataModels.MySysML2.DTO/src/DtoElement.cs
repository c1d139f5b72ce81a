/*
 * Holds a general model item's data as plain mutable state: references to its owners and owned
 * items as Identity values or sequences of them, its id and alias strings, naming strings and two
 * flags. Each property only reads or writes its own private field, so there is no required call
 * order and no property affects another. Sequence fields start empty, strings start null and flags
 * start false.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// DTO class for Element
    /// NO INHERITANCE!
    /// </summary>
    public class DtoElement : IDtoBase
    {

        /// <summary>
        /// Attribute OwningMembership
        /// </summary>
        private Identity owningMembership;
            /// <summary>
            /// Has no initializer, so it stays at the default value of Identity until set. Nothing
            /// here fills it from OwningRelationship or Owner.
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
            /// Stored without any check, so empty, null or repeated ids across objects are all
            /// accepted.
            /// </summary>
            public string ElementId
            {
                get
            {
                    return elementId;
                }
                // Only stores the value. No other field changes, and nothing is notified.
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
            /// Starts as an empty sequence, so a freshly built object enumerates to nothing instead
            /// of failing on null.
            /// </summary>
            public IEnumerable<Identity> OwnedRelationship
            {
                get
            {
                    return ownedRelationship;
                }
                // Takes the given reference as it is, not a copy. An assigned null replaces the
                // empty default, and later reads then return null.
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
            /// <summary>
            /// Kept separate from OwnedRelationship. This class does not compute one from the
            /// other.
            /// </summary>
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
            /// Plain strings rather than Identity values, kept in the order and with any duplicates
            /// the caller supplied.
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
            /// Separate from Name below. Setting one leaves the other unchanged.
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
            /// <summary>
            /// Its own field, not a fallback to DeclaredShortName. An unset value reads as null.
            /// </summary>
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
            /// Not built from OwningNamespace or Name. It holds only what was last assigned.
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
            /// <summary>
            /// Both flags start false and are stored as given. No member here reads them.
            /// </summary>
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
    }
}
