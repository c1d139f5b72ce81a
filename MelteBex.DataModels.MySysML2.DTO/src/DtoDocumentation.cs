/*
 * Holds a documentation item's data as plain mutable state: its locale and body text, links to
 * other model items as Identity values or sequences of them, its naming strings and two flags. No
 * member runs logic. Each property reads or writes only its own private field, so properties can
 * be set in any order and setting one never changes another. Sequence fields start as empty
 * sequences, string fields start null and the bool flags start false. The members it shares with
 * DtoElement are declared again here, so a change to one class does not carry over to the other.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// DTO class for Documentation
    /// NO INHERITANCE!
    /// </summary>
    public class DtoDocumentation : IDtoBase
    {

        /// <summary>
        /// Attribute Locale
        /// </summary>
        private string locale;
            /// <summary>
            /// Stored exactly as given. Nothing here checks the text against any locale format, and
            /// an unset value reads as null.
            /// </summary>
            public string Locale
            {
                get
            {
                    return locale;
                }
                set
            {
                    this.locale = value;
                }
            }

        /// <summary>
        /// Attribute Body
        /// </summary>
        private string body;
            /// <summary>
            /// The documentation text itself. Any length, including empty or null, is kept as
            /// given, with no trimming or escaping done here.
            /// </summary>
            public string Body
            {
                get
            {
                    return body;
                }
                set
            {
                    this.body = value;
                }
            }

        /// <summary>
        /// List of AnnotatedElement
        /// </summary>
        private IEnumerable<Identity> annotatedElement = Enumerable.Empty<Identity>();
            /// <summary>
            /// Starts as an empty sequence, so reading it before any assignment yields no items
            /// rather than null. The setter does not guard against null, so an explicit null
            /// assignment is returned as null.
            /// </summary>
            public IEnumerable<Identity> AnnotatedElement
            {
                get
            {
                    return annotatedElement;
                }
                // Keeps the reference it is given rather than a copy. A deferred query assigned
                // here runs again on each enumeration, and later changes to a source collection
                // show through.
                set
            {
                    this.annotatedElement = value;
                }
            }

        /// <summary>
        /// List of OwnedAnnotatingRelationship
        /// </summary>
        private IEnumerable<Identity> ownedAnnotatingRelationship = Enumerable.Empty<Identity>();
            /// <summary>
            /// Kept separately from OwningAnnotatingRelationship below. Nothing in this class keeps
            /// the sequence and the single reference consistent with each other.
            /// </summary>
            public IEnumerable<Identity> OwnedAnnotatingRelationship
            {
                get
            {
                    return ownedAnnotatingRelationship;
                }
                set
            {
                    this.ownedAnnotatingRelationship = value;
                }
            }

        /// <summary>
        /// Attribute OwningAnnotatingRelationship
        /// </summary>
        private Identity owningAnnotatingRelationship;
            /// <summary>
            /// Has no initializer, so it holds the default value of Identity until a caller sets
            /// it.
            /// </summary>
            public Identity OwningAnnotatingRelationship
            {
                get
            {
                    return owningAnnotatingRelationship;
                }
                set
            {
                    this.owningAnnotatingRelationship = value;
                }
            }

        /// <summary>
        /// List of Annotation
        /// </summary>
        private IEnumerable<Identity> annotation = Enumerable.Empty<Identity>();
            /// <summary>
            /// Independent of AnnotatedElement and OwnedAnnotation. Each of these sequences is
            /// filled separately by whoever builds the object.
            /// </summary>
            public IEnumerable<Identity> Annotation
            {
                get
            {
                    return annotation;
                }
                set
            {
                    this.annotation = value;
                }
            }

        /// <summary>
        /// Attribute OwningMembership
        /// </summary>
        private Identity owningMembership;
            /// <summary>
            /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
            /// fields. Setting one does not fill in or check the others.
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
            /// A plain string with no format check. Uniqueness across objects is not enforced here.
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
            /// Like the other sequence properties, it starts empty and returns whatever reference
            /// was last assigned.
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
            /// <summary>
            /// Holds Identity references of its own, separate from this object's Body text. Nothing
            /// in this class looks them up or follows them.
            /// </summary>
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
            /// Holds raw id strings rather than Identity values. Duplicates and null entries are
            /// kept as given.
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
            /// DeclaredName and Name are stored separately. No member derives Name from
            /// DeclaredName, so a caller wanting them to match has to set both.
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
            /// Its own field, not a fallback to DeclaredShortName. An unset value reads as null
            /// even when DeclaredShortName is set.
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
            /// Stored as given rather than built from OwningNamespace and Name. Changing either of
            /// those leaves it untouched.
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
            /// False until set, since bool fields start at false and no initializer changes that.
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
            /// <summary>
            /// Also starts false. Nothing in this class reads it or reacts to it.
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
        /// Attribute DocumentedElement
        /// </summary>
        private Identity documentedElement;
            /// <summary>
            /// Held apart from AnnotatedElement. This class does not check that this single
            /// reference appears in that sequence.
            /// </summary>
            public Identity DocumentedElement
            {
                get
            {
                    return documentedElement;
                }
                set
            {
                    this.documentedElement = value;
                }
            }
    }
}
