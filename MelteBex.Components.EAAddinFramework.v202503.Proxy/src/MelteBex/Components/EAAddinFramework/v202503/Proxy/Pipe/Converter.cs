using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using System;
using System.Linq;
using EA;
using MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe;

namespace MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe
{
    /// <summary>
    /// Contains helpers to modify the EA model
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Removes the given <see cref="Contracts.Types.EAObject"/>  from the EA model database.
        /// Handles all subtypes.
        /// </summary>
        /// <param name="item">The item to remove</param>
        /// <param name="repo">The repository to remove from</param>
        /// <returns><c>true</c> if the object could be removed</returns>
        public static bool RemoveObj(this Contracts.Types.EAObject item, EA.Repository repo)
        {
            if (item == null || repo == null)
            {
                return false;
            }

            // Only the first non-null member is removed, in this order: package, element, method,
            // attribute, connector, diagram. An item that carries both a package and an element
            // therefore only removes the package.
            if (item.Package != null)
            {
                return Remove(item.Package, repo);
            }
            else if (item.Element != null)
            {
                return Remove(item.Element, repo);
            }
            else if (item.Method != null)
            {
                return Remove(item.Method, repo);
            }
            else if (item.Attribute != null)
            {
                return Remove(item.Attribute, repo);
            }
            else if (item.Connector != null)
            {
                return Remove(item.Connector, repo);
                
            }
            else if (item.Diagram != null)
            {
                return Remove(item.Diagram, repo);
            }
            // Reached when every typed member is null, which counts as nothing removed.
            return false;
        }

        /// <summary>
        /// Finds the index of the first item in the collection that matches the filter
        /// </summary>
        /// <remarks>
        /// The difficulty here is that we cannot find within the collection, because we need 
        /// to compare the IDs and this means this only possible with the objects due to 
        /// laziness. So we have to retrieve all the object (which is SLOW) and compare each
        /// item to find out if its in the list and which index it is.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The collection to search</param>
        /// <param name="find">The filter function to determine what to find</param>
        /// <returns>The index of the matching item or <c>-1</c> if none matches</returns>
        public static short IndexOf<T>(this EA.IDualCollection collection, Func<T, bool> find) where T : class
        {
            T obj = null;
            // The index is a short because the collection's GetAt and Delete take one, so only the
            // first 32767 positions can be searched; the loop keeps going to the end and returns
            // at the first match, so a duplicate id later on is never reached.
            for (short i = 0; i < collection.Count; i++)
            {
                // Items that do not cast to T are skipped instead of failing, so a collection of
                // another type simply yields -1.
                obj = collection.GetAt(i) as T;
                if (obj != null)
                {
                    if (find(obj))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Find and remove.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <param name="find"></param>
        /// <returns></returns>
        public static bool FindAndRemove<T>(this EA.IDualCollection collection, Func<T, bool> find) where T : class
        {
            // Deletion goes by position, so the index must come from the same collection object
            // that Delete is then called on.
            short ix = IndexOf(collection, find);
            if (ix >= 0)
            {
                // Delete only marks the entry in the collection; the caller has to update the
                // owner afterwards for the removal to be saved.
                collection.Delete(ix);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the item with the given id from the Attribute list
        /// </summary>
        /// <remarks>
        /// Caution this method updates the parent element (because of the potential change on the Attribute item list)
        /// </remarks>
        /// <param name="item"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        public static bool Remove(this Contracts.Types.Attribute item, EA.Repository repo)
        {
            if (item == null || repo == null)
            {
                return false;
            }

            // Zero or a negative id means the attribute has no owning element, so it cannot be
            // looked up and is reported as not removed.
            if (item.ParentID <= 0)
            {
                return false;
            }

            // The lookup is done against the repository each time, so the parent is the one
            // currently stored and not a cached copy.
            EA.Element parent = repo.GetElementByID(item.ParentID);
            if (parent == null)
            {
                return false;
            }

            // Matching is by numeric id alone; name and type are not compared.
            if (parent.Attributes.FindAndRemove<EA.Attribute>((prm) => item.Id == prm.AttributeID))
            {
                // Update is called only after a successful removal, so an unmatched id leaves the
                // parent unsaved.
                parent.Update();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the item with the given id from the element list
        /// </summary>
        /// <remarks>
        /// Caution this method updates the parent element (because of the potential change on the element item list)
        /// </remarks>
        /// <param name="item"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        public static bool Remove(this Contracts.Types.Element item, EA.Repository repo)
        {
            if (item == null || repo == null)
            {
                return false;
            }

            // A nested element is removed from its parent element's list. Only when it has no
            // parent element is its package used, so a positive ParentID wins even if PackageID is
            // also set.
            if (item.ParentID > 0)
            {
                EA.Element parent = repo.GetElementByID(item.ParentID);
                if (parent == null)
                {
                    return false;
                }

                // If the element is not found under the parent element, the package is not tried
                // and the method returns false.
                if (parent.Elements.FindAndRemove<EA.Element>((prm) => item.Id == prm.ElementID))
                {
                    parent.Update();
                    return true;
                }
            }
            else if (item.PackageID > 0)
            {
                EA.Package package = repo.GetPackageByID(item.PackageID);
                if (package == null)
                {
                    return false;
                }

                if (package.Elements.FindAndRemove<EA.Element>((prm) => item.Id == prm.ElementID))
                {
                    package.Update();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the item with the given id from the diagram list
        /// </summary>
        /// <remarks>
        /// Caution this method updates the parent element/package (because of the potential change on the diagram item list)
        /// </remarks>
        /// <param name="item"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        public static bool Remove(this Contracts.Types.Diagram item, EA.Repository repo)
        {
            if(item == null || repo == null)
            {
                return false;
            }

            // Diagrams follow the same rule as elements: an owning element takes priority over the
            // package, and the package is only searched when ParentID is zero or less.
            if (item.ParentID > 0)
            {
                EA.Element parent = repo.GetElementByID(item.ParentID);
                if (parent == null)
                {
                    return false;
                }

                if (parent.Diagrams.FindAndRemove<EA.Diagram>((prm) => item.Id == prm.DiagramID))
                {
                    parent.Update();
                    return true;
                }
            }
            else if (item.PackageID > 0)
            {
                EA.Package package = repo.GetPackageByID(item.PackageID);
                if (package == null)
                {
                    return false;
                }

                if (package.Diagrams.FindAndRemove<EA.Diagram>((prm) => item.Id == prm.DiagramID))
                {
                    package.Update();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the item with the given id from the package list
        /// </summary>
        /// <remarks>
        /// Caution this method updates the parent package (because of the potential change on the package item list)
        /// </remarks>
        /// <param name="item"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        public static bool Remove(this MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository.Package item, EA.Repository repo, MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item == null || repo == null)
            {
                return false;
            }

            // A package with no parent id, such as a root, cannot be removed through this path and
            // yields false.
            if (item.ParentID <= 0)
            {
                return false;
            }

            EA.Package parent = repo.GetPackageByID(item.ParentID);
            if (parent == null)
            {
                return false;
            }

            // The subItemOptions argument plays no part in the removal; the search only compares
            // PackageID.
            if (parent.Packages.FindAndRemove<EA.Package>((prm) => item.Id == prm.PackageID))
            {
                parent.Update();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the item with the given id from the method list
        /// </summary>
        /// <remarks>
        /// Caution this method updates the parent element (because of the potential change on the method item list)
        /// </remarks>
        /// <param name="item"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        public static bool Remove(this Contracts.Types.Method item, EA.Repository repo)
        {
            if (item == null || repo == null)
            {
                return false;
            }

            // Methods always live under an element, so only ParentID is checked and there is no
            // package fallback.
            if (item.ParentID <= 0)
            {
                return false;
            }

            EA.Element parent = repo.GetElementByID(item.ParentID);
            if (parent == null)
            {
                return false;
            }

            if (parent.Methods.FindAndRemove<EA.Method>((prm) => item.Id == prm.MethodID))
            {
                parent.Update();
                return true;
            }

            return false;
        }



        /// <summary>
        /// Removes the item with the given id from the connector list
        /// </summary>
        /// <remarks>
        /// Caution this method updates the parent element (because of the potential change on the connector item list)
        /// </remarks>
        /// <param name="item"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        public static bool Remove(this Contracts.Types.Connector item, EA.Repository repo)
        {
            if (item == null || repo == null)
            {
                return false;
            }

            // The connector is looked up through its supplier element, so a zero or negative
            // SupplierID gives false even if a client id is set.
            if (item.SupplierID <= 0)
            {
                return false;
            }

            EA.Element parent = repo.GetElementByID(item.SupplierID);
            if (parent == null)
            {
                return false;
            }

            // Only the supplier's connector list is searched and updated.
            if (parent.Connectors.FindAndRemove<EA.Connector>((prm) => item.Id == prm.ConnectorID))
            {
                parent.Update();
                return true;
            }

            return false;
        }

    }

}
