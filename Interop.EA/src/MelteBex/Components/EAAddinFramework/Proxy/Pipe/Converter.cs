/*
 * Deletes model items (packages, elements, methods, attributes, connectors, diagrams) from an EA
 * repository, working from the contract-side description of each item. Each item's owner is looked
 * up in the repository by id, and the item is found in the owner's child collection by matching
 * its Id. The entry is then deleted and the owner is written back with Update. RemoveObj picks the
 * Remove overload for the first non-null member of an EAObject, and every overload relies on
 * FindAndRemove, which in turn uses IndexOf. A result of false means a null input, a non-positive
 * owner id, an owner that could not be found, or no child with a matching id.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using Attribute = MelteBex.Components.EAAddinFramework.Contracts.Types.Attribute;

namespace MelteBex.Components.EAAddinFramework.Proxy.Pipe
{
    public static class Converter
    {
        /// <summary>
        /// Members are checked in a fixed order: Package, Element, Method, Attribute, Connector,
        /// Diagram. Only the first non-null one is removed and its result returned, so an EAObject
        /// with both Element and Diagram set removes only the element, even if that removal returns
        /// false.
        /// </summary>
        public static bool RemoveObj(this EAObject item, EA.Repository repo)
        {
           if(item != null && repo != null)
            {
                if(item.Package != null)
                {
                    return item.Package.Remove(repo);
                }
                if (item.Element != null)
                {
                    return item.Element.Remove(repo);
                }
                if (item.Method != null)
                {
                    return item.Method.Remove(repo);
                }
                if (item.Attribute != null)
                {
                    return item.Attribute.Remove(repo);
                }
                if (item.Connector != null)
                {
                    return item.Connector.Remove(repo);
                }
                if (item.Diagram != null)
                {
                    return item.Diagram.Remove(repo);
                }
            }
            return false;
        }

        /// <summary>
        /// Scans indexes 0 up to Count and skips any entry whose cast to T gives null. It returns
        /// the short index of the first entry the predicate accepts, or -1 when none does,
        /// including for an empty collection.
        /// </summary>
        public static short IndexOf<T>(this EA.IDualCollection collection, Func<T, bool> find) where T : class
        {
            T item = null;
            for (short i = 0; i < collection.Count; i++)
            {
                item = collection.GetAt(i) as T;
                if (item != null)
                {
                    if (find(item))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static bool FindAndRemove<T>(this EA.IDualCollection collection, Func<T, bool> find) where T : class
        {
            // Only the first match is deleted; duplicates with the same id further along stay in
            // the collection.
            short i = collection.IndexOf<T>(find);
            if(i >= 0)
            {
                collection.Delete(i);
                return true;
            }
            return false;
        }


        /// <summary>
        /// The owner of an attribute is always an element looked up by ParentID. A ParentID of 0 or
        /// less returns false without touching the repository.
        /// </summary>
        public static bool Remove(this Attribute item, EA.Repository repo)
        {
            if (item != null && repo != null && item.ParentID > 0)
            {
                var owner = repo.GetElementByID(item.ParentID);
                if (owner != null)
                {
                    if (owner.Attributes.FindAndRemove<EA.Attribute>(a => a.AttributeID == item.Id))
                    {
                        // Update runs only after a successful delete; when no attribute has a
                        // matching id, the owner is left as it was and false is returned.
                        owner.Update();
                        return true;
                    };
                }
            }
            return false;
        }

        public static bool Remove(this Element item, EA.Repository repo)
        {
            if (item != null && repo != null)
            {
                // ParentID takes precedence over PackageID. For ParentID 5 and PackageID 3, only
                // element 5 is searched, and a miss there returns false without trying package 3.
                if(item.ParentID > 0)
                {
                    var owner = repo.GetElementByID(item.ParentID);
                    if (owner != null)
                    {
                        if (owner.Elements.FindAndRemove<EA.Element>(a => a.ElementID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
                else if(item.PackageID > 0)
                {
                    var owner = repo.GetPackageByID(item.PackageID);
                    if (owner != null)
                    {
                        if (owner.Elements.FindAndRemove<EA.Element>(a => a.ElementID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
                
            }
            return false;
        }

        public static bool Remove(this Diagram item, EA.Repository repo)
        {
            if (item != null && repo != null)
            {
                // Same precedence as for elements: a diagram with a positive ParentID is searched
                // only in that element's Diagrams collection, never in its package.
                if (item.ParentID > 0)
                {
                    var owner = repo.GetElementByID(item.ParentID);
                    if (owner != null)
                    {
                        if (owner.Diagrams.FindAndRemove<EA.Diagram>(a => a.DiagramID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
                else if (item.PackageID > 0)
                {
                    var owner = repo.GetPackageByID(item.PackageID);
                    if (owner != null)
                    {
                        if (owner.Diagrams.FindAndRemove<EA.Diagram>(a => a.DiagramID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
            }
            return false;
        }

        public static bool Remove(this Package item, EA.Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null )
            {
                // The parent is looked up as a package. A package whose ParentID is 0 or less
                // returns false, so it is never removed here.
                if(item.ParentID > 0)
                {
                    var owner = repo.GetPackageByID(item.ParentID);
                    if (owner != null)
                    {
                        if (owner.Packages.FindAndRemove<EA.Package>(a => a.PackageID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
            }
            return false;
        }

        public static bool Remove(this Method item, EA.Repository repo)
        {
            if (item != null && repo != null)
            {
                // Like attributes, a method is only searched in the Methods collection of the
                // element named by ParentID.
                if (item.ParentID > 0)
                {
                    var owner = repo.GetElementByID(item.ParentID);
                    if (owner != null)
                    {
                        if (owner.Methods.FindAndRemove<EA.Method>(a => a.MethodID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
            }
            return false;
        }

        public static bool Remove(this Connector item, EA.Repository repo)
        {
            if (item != null && repo != null)
            {
                // The connector is searched only in the Connectors collection of its supplier
                // element. A SupplierID of 0 or less, or a supplier that does not list the
                // connector, gives false.
                if (item.SupplierID > 0)
                {
                    var owner = repo.GetElementByID(item.SupplierID);
                    if (owner != null)
                    {
                        if (owner.Connectors.FindAndRemove<EA.Connector>(a => a.ConnectorID == item.Id))
                        {
                            owner.Update();
                            return true;
                        };
                    }
                }
            }
            return false;
        }

    }
}
