using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif

namespace MelteBex.WeltaTro.Facade.SysML2
{
    /// <summary>
    /// Typed view of one element in the model store; every property reads or writes the underlying
    /// intermediate object by the SysML type definitions' names under the "MySysML" namespace.
    /// </summary>
    public class MySysMLElement : ModelObject, IMySysMLElement
    {
        public MySysMLElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade) { }

        public string QualifiedName
        {
            get
            {
                // A root element has no owning relationship to derive a name from, so its
                // qualified name comes from the stored property, or null if none is stored.
                if (this.ParentObject == null)
                {
                    return this.IntermediateObject.GetPropertyValue("QualifiedName", "MySysML", null);
                }
                
                if (this.OwningNamespace == null)
                {
                    return null;
                }
                else if (this.Name != null && this.OwningNamespace.OwnedMember.Where(member => member.Name == this.Name).IndexOf(this) != 1)
                {
                    return null;
                }
                else if (this.OwningNamespace.QualifiedName != null && this.EscapedName() != null)
                {
                    return this.OwningNamespace.QualifiedName + "::" + this.EscapedName();
                }
                else if (this.OwningNamespace.Owner == null)
                {
                    return this.EscapedName();
                }
                else
                {
                    return null;
                }
            }
        }
        
        public IMySysMLElement Owner 
        { 
            get
            {
                IMyRelationship r = this.OwningRelationship;
                if (r == null)
                {
                    return null;
                }
                else
                {
                    return r.OwningRelatedElement;
                }
            }
        }
        
        public IMyRelationship OwningRelationship 
        { 
            get
            {
                // Ownership lives in the store's parent link, so the owning relationship is
                // whatever parent object can be viewed as a relationship.
                return this.ParentObject.OclAsType<IMyRelationship>();
            }
            set
            {
                // Setting the owning relationship moves the element in the store's parent-child
                // structure.
                this.ParentObject = value;
            }
        }
        
        public IEnumerable<string> AliasIds 
        { 
            get
            {
                // Alias ids are the one list property; an absent value reads as an empty sequence
                // rather than null.
                return this.IntermediateObject.GetPropertyValue("AliasIds", "MySysML", Enumerable.Empty<string>());
            }
            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("AliasIds", "MySysML", value);
            }
        }
        
        public IMyOwningMembership OwningMembership 
        {
            get
            {
                IMyRelationship r = this.OwningRelationship;
                if (r is IMyOwningMembership)
                {
                    return (IMyOwningMembership)r;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public IMyNamespace OwningNamespace 
        {
            get
            {
                IMyMembership r = this.OwningMembership;
                if (r == null)
                {
                    return null;
                }
                else
                {
                    return r.MembershipOwningNamespace;
                }
            }
        }
        
        public IEnumerable<IMyRelationship> OwnedRelationship 
        { 
            get
            {
                return this.ChildObjects.OfType<IMyRelationship>();
            }
            set
            {
                foreach (var relationship in value)
                    relationship.OwningRelatedElement = this;
            }
        }
        
        public AllSysMLTypes SysMLType 
        { 
            get
            {
                return this.IntermediateObject.GetSysMLType();
            }
        }
        
        public IEnumerable<IMySysMLElement> OwnedElement 
        { 
            get
            {
                // Relationships may list null related elements; they are filtered out so callers
                // see only real elements.
                return this.OwnedRelationship.SelectMany(r => r.OwnedRelatedElement).Where(r => r != null);
            }
        }
        
        /// <summary>
        /// Returns the name in the form used inside qualified names: a basic name as is, any other
        /// valid name escaped and wrapped in single quotes, and null when there is neither a name
        /// nor a short name, or when the name is empty or invalid.
        /// </summary>
        public string EscapedName()
        {            
            // The name wins over the short name; the short name is used only when the name is
            // null.
            string? n = this.Name;
            if (n == null)
            {
                n = this.ShortName;
            }
            if (!String.IsNullOrEmpty(n) && !SysMLNameEscaping.IsInvalidName(n))
            {
                if (SysMLNameEscaping.IsBasicName(n))
                {
                    return n;
                }
                else
                {
                    return "'" + SysMLNameEscaping.EscapeUnrestrictedName(n) + "'";
                }
            }
            else
            {
                return null;
            }
        }        
        
        public bool IsLibraryElement 
        { 
            get
            {
                // An element counts as library content when any owning relationship reaches a
                // library namespace; otherwise only a root element can carry the stored flag.
                if (this.LibraryNamespace() == null)
                {
                    return this.ParentObject == null && this.IntermediateObject.GetPropertyValue<bool>("IsLibraryElement", "MySysML", false);
                }
                else
                {
                    return true;
                }
            }
        }
        
        public string ElementId 
        { 
            get
            {
                return this.IntermediateObject.GetPropertyValue("ElementId", "MySysML", null);
            }
            set
            {
                // Values are stored as invariant strings so that comparison and merge see the same
                // text whatever the culture.
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("ElementId", "MySysML", value.ToInvariantString());
            }
        }
        
        public IEnumerable<IMyDocumentation> Documentation 
        { 
            get
            {
                return this.OwnedElement.OfType<IMyDocumentation>();
            }
        }
        
        public IEnumerable<IMyAnnotation> OwnedAnnotation 
        { 
            get
            {
                return this.OwnedRelationship.OfType<IMyAnnotation>().Where(a => a.AnnotatedElement == this);
            }
        }
        
        public IEnumerable<IMyTextualRepresentation> TextualRepresentation 
        { 
            get
            {
                return this.OwnedElement.OfType<IMyTextualRepresentation>();
            }
        }
        
        public string DeclaredShortName 
        { 
            get
            {
                return this.IntermediateObject.GetPropertyValue("DeclaredShortName", "MySysML", null);
            }
            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("DeclaredShortName", "MySysML", value.ToInvariantString());
            }
        }
        
        public string DeclaredName 
        { 
            get
            {
                return this.IntermediateObject.GetPropertyValue("DeclaredName", "MySysML", null);
            }
            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("DeclaredName", "MySysML", value.ToInvariantString());
            }
        }
        
        public string ShortName
        {
            get
            {
                return this.EffectiveShortName();
            }
        }
        public string Name 
        { 
            get
            {
                return this.EffectiveName();
            }
        }
        
        public bool IsImpliedIncluded 
        { 
            get
            {
                return this.IntermediateObject.GetPropertyValue<bool>("IsImpliedIncluded", "MySysML", false);
            }
            set
            {
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsImpliedIncluded", "MySysML", value.ToInvariantString());
            }
        }
        
        /// <summary>
        /// The effective short name and name currently equal the declared values; Name and
        /// ShortName go through these methods rather than reading the store directly.
        /// </summary>
        public string EffectiveShortName()
        {
            return this.DeclaredShortName;
        }
        
        public string EffectiveName()
        {
            return this.DeclaredName;
        }
        
        public IMyNamespace LibraryNamespace()
        {
            if (this.OwningRelationship == null)
            {
                return null;
            }
            else
            {
                return this.OwningRelationship.LibraryNamespace();
            }
        }
        
        /// <summary>
        /// Gives a stable path for elements without a qualified name by walking up owning
        /// relationships and appending this element's index among the related elements, for example
        /// a parent path followed by ".ownedRelatedElement[0".
        /// </summary>
        public string Path()
        {
            if (this.QualifiedName == null)
            {
                if (this.OwningRelationship == null)
                {
                    // A root without a qualified name gets an empty path.
                    return "";
                }
                else
                {
                    return this.OwningRelationship.Path() + ".ownedRelatedElement[" + this.OwningRelationship.OwnedRelatedElement.ToList().IndexOf(this).ToString();
                }
            }
            else
            {
                return this.QualifiedName;
            } 
        }
    }
}
