/*
 * Presents an intermediate object as a relationship. Its source and target ends are out-references
 * stored under separate keys. The parent object is the owning related element, and the child
 * objects are the owned related elements. Path and library namespace lookups climb through the
 * owning related element, or through the owning relationship when there is none, so they depend on
 * that ownership chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyRelationship : MySysMLElement, IMyRelationship
    {
        public MyRelationship(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IEnumerable<IMySysMLElement> Target
        {
            get => GetOutReferences<IMySysMLElement>("__target");
            set
            {
                // DeleteReference is called with a null item before any new item is added. A null
                // value returns right after that call, so no target is added.
                DeleteReference("__target", null);
                if (value == null)
                {
                    return;
                }

                foreach (var item in value)
                {
                    AddReference("__target", item);
                }
            }
        }

        public IEnumerable<IMySysMLElement> Source
        {
            get => GetOutReferences<IMySysMLElement>("__source");
            set
            {
                DeleteReference("__source", null);
                if (value == null)
                {
                    return;
                }

                foreach (var item in value)
                {
                    AddReference("__source", item);
                }
            }
        }

        public IMySysMLElement OwningRelatedElement
        {
            get
            {
                return ParentObject as IMySysMLElement;
            }

            set
            {
                ParentObject = value;
            }
        }

        public IEnumerable<IMySysMLElement> OwnedRelatedElement
        {
            get => ChildObjects.OfType<IMySysMLElement>();
            set
            {
                throw new NotSupportedException();
            }
        }

        public string Path()
        {
            // With an owning relationship, or with no owning related element, the inherited path
            // is used.
            if (OwningRelationship != null || OwningRelatedElement == null)
            {
                return base.Path();
            }

            // The last segment is this relationship's index in the owner's OwnedRelationship list.
            // For example, owner path "P" and index 1 give "P/1".
            return OwningRelatedElement.Path() + "/" + OwningRelatedElement.OwnedRelationship.ToList().IndexOf(this).ToString();
        }

        /// <summary>
        /// Union drops duplicates, so an element that is both source and target appears once.
        /// </summary>
        public IEnumerable<IMySysMLElement> RelatedElement => Source.Union(Target);

        public bool IsImplied
        {
            get => IntermediateObject.GetPropertyValue("Identification", "__isImplied", false);
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("Identification", "__isImplied", value.ToInvariantString());
            }
        }
        public IMyNamespace LibraryNamespace()
        {
            // The result is null only when neither owner exists, and the owning related element is
            // preferred.
            if (OwningRelatedElement == null)
            {
                if (OwningRelationship == null)
                {
                    return null;
                }
                else
                {
                    return OwningRelationship.LibraryNamespace();
                }
            }
            else{
                return OwningRelatedElement.LibraryNamespace();
            }
        }
    }
}
