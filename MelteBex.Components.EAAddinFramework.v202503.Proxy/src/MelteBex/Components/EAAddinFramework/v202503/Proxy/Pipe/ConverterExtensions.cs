/*
 * Translates between the EA automation objects and the pipe contract types in both directions.
 * Update and add requests are resolved against the Repository by GUID and dispatched by object
 * type. Each write path is gated by a NeedsUpdate comparison and ends in the EA object's own
 * Update call. The NeedsUpdate overloads for attributes, elements, methods and connectors first
 * synchronise tagged values (and, for methods, parameters) through the generic collection Update,
 * so child changes are saved before the parent's fields are compared. The ToPipe region copies EA
 * objects into contract objects and fills child GUID collections only when AnswerOptions asks for
 * them.
 */
using EA;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EAObject = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.EAObject;
using GuidItem = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.GuidItem;

namespace MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe
{
    public static partial class ConverterExtensions
    {
        /// <summary>
        /// Dispatches an object update to the type-specific Update overload chosen by the oneof
        /// case of the wrapped EAObject. Returns false for a null request or repository, and for
        /// any oneof case not listed, such as an unset object.
        /// </summary>
        public static bool Update(this Contracts.Types.Repository.ObjUpdate updObj, Repository repo)
        {
            if (updObj != null && repo != null)
            {
                var objCase = updObj.Object.ObjCase;
                switch (objCase)
                {
                    case EAObject.ObjOneofCase.Attribute:
                        // Each case forwards SubItemOptions, so child tagged values and parameters
                        // follow the caller's RemoveMissing and AddNew settings on every object
                        // type.
                        return updObj.Object.Attribute.Update(repo, updObj.SubItemOptions);
                    case EAObject.ObjOneofCase.Element:
                        return updObj.Object.Element.Update(repo, updObj.SubItemOptions);
                    case EAObject.ObjOneofCase.Diagram:
                        return updObj.Object.Diagram.Update(repo, updObj.SubItemOptions);
                    case EAObject.ObjOneofCase.Package:
                        return updObj.Object.Package.Update(repo, updObj.SubItemOptions);
                    case EAObject.ObjOneofCase.Method:
                        return updObj.Object.Method.Update(repo, updObj.SubItemOptions);
                    case EAObject.ObjOneofCase.Connector:
                        return updObj.Object.Connector.Update(repo, updObj.SubItemOptions);
                }
            }
            // A false here covers null inputs, unhandled cases and updates that found nothing to
            // change, so callers cannot tell these apart from the return value.
            return false;
        }

        /// <summary>
        /// Sets one named property on an existing object by reflection and then saves it. The
        /// parent type picks which Repository lookup resolves the GUID. The save runs only when
        /// UpdateProperty reports that the property was set, so an unknown or read-only property
        /// name returns false without saving anything.
        /// </summary>
        public static bool Update(this Contracts.Types.Repository.PropertyUpdate propUpd, Repository repo)
        {
            if (propUpd != null && repo != null)
            {
                switch (propUpd.ParentObjType)
                {
                    case Contracts.Types.ObjectType.otAttribute:
                        // If the lookup yields null, UpdateProperty fails its null guard and
                        // returns false, and the case breaks through to the final false.
                        var att = repo.GetAttributeByGuid(propUpd.Guid);
                        if (att.UpdateProperty(propUpd.Property, propUpd.Value))
                            return att.Update();
                        break;
                    case Contracts.Types.ObjectType.otElement:
                        var elem = repo.GetElementByGuid(propUpd.Guid);
                        if (elem.UpdateProperty(propUpd.Property, propUpd.Value))
                            return elem.Update();
                        break;
                    case Contracts.Types.ObjectType.otDiagram:
                        // GetDiagramByGuid is cast with as, so a result that is not a Diagram
                        // becomes null and is treated like a missing object by UpdateProperty.
                        var diag = repo.GetDiagramByGuid(propUpd.Guid) as Diagram;
                        if (diag.UpdateProperty(propUpd.Property, propUpd.Value))
                            return diag.Update();
                        break;
                    case Contracts.Types.ObjectType.otPackage:
                        var pack = repo.GetPackageByGuid(propUpd.Guid);
                        if (pack.UpdateProperty(propUpd.Property, propUpd.Value))
                            return pack.Update();
                        break;
                    case Contracts.Types.ObjectType.otMethod:
                        var meth = repo.GetMethodByGuid(propUpd.Guid);
                        if (meth.UpdateProperty(propUpd.Property, propUpd.Value))
                            return meth.Update();
                        break;
                    case Contracts.Types.ObjectType.otConnector:
                        var conn = repo.GetConnectorByGuid(propUpd.Guid);
                        if (conn.UpdateProperty(propUpd.Property, propUpd.Value))
                            return conn.Update();
                        break;
                    // Other parent types, such as tagged values or parameters, cannot be updated
                    // through this path and yield false.
                    default:
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes value to the public property named propName on obj's runtime type, using a
        /// case-sensitive reflection lookup. Returns true only when a writable property was found
        /// and set. A null obj, an empty name, or a missing or read-only property each return
        /// false. The value is always passed as a string, so SetValue throws ArgumentException when
        /// the property's type cannot accept a string.
        /// </summary>
        public static bool UpdateProperty(this object obj, string propName, string value)
        {
            if (obj != null && !String.IsNullOrEmpty(propName))
            {
                PropertyInfo propInfo = obj.GetType().GetProperty(propName);
                if (propInfo != null && propInfo.CanWrite)
                {
                    // The trailing null is the index argument, meaning the property is treated as
                    // non-indexed.
                    propInfo.SetValue(obj, value, null);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a connector between two existing elements given by GUID. The connector is added
        /// to the source element's Connectors collection, its client end is set to the source and
        /// its supplier end to the target, and it is saved and converted to a GuidItem. An empty
        /// GuidItem is returned when either input is null, either element cannot be resolved, or
        /// AddNew does not yield a Connector.
        /// </summary>
        public static GuidItem Add(this Contracts.Types.Repository.AddConnector newItem, Repository repo)
        {
            if (newItem != null && repo != null)
            {
                Element fromElem = null;
                Element toElem = null;

                // The sequence runs case 0 and then case 2, so the target (ToGuid) is looked up
                // before the source (FromGuid); both lookups always happen before either result is
                // checked.
                foreach (var step in new int[] { 0, 2 })
                {
                    switch (step)
                    {
                        case 0:
                            toElem = repo.GetElementByGuid(newItem.ToGuid);
                            break;
                        case 2:
                            fromElem = repo.GetElementByGuid(newItem.FromGuid);
                            break;
                        default:
                            continue;
                    }
                }

                // Both ends must resolve, or nothing is created and control drops to the empty
                // result.
                if (fromElem != null && toElem != null)
                {
                    // The pattern match casts and null-checks the AddNew result in one step, so a
                    // null or non-Connector return skips creation entirely.
                    if (fromElem.Connectors.AddNew(newItem.Name, newItem.Type) is Connector newConnector)
                    {
                        // The ends are assigned in order, the connector is saved, and then it is
                        // converted.
                        foreach (var step in new int[] { 0, 1, 2 })
                        {
                            switch (step)
                            {
                                case 0:
                                    // ClientID receives the source element's ElementID and
                                    // SupplierID receives the target's, which ties FromGuid to the
                                    // client end and ToGuid to the supplier end.
                                    newConnector.ClientID = fromElem.ElementID;
                                    break;
                                case 1:
                                    newConnector.SupplierID = toElem.ElementID;
                                    // Saves once both ends are set. The boolean returned by Update
                                    // is not checked, so the conversion in step 2 runs either way.
                                    newConnector.Update();
                                    break;
                                case 2:
                                    // Returning inside the loop makes step 2 the last action.
                                    // EAToGuidItem receives false here, whereas Add<T> passes
                                    // true.
                                    return EAToGuidItem(newConnector, false);
                            }
                        }
                    }
                }
            }
            // The default GuidItem is the shared result for every path that created nothing.
            return new GuidItem();
        }

        /// <summary>
        /// Adds a child object beneath a parent found by ParentGuid. ParentObjType selects both the
        /// Repository lookup and the AddToX helper, and the helper then uses NewObjType to pick the
        /// child collection. Diagram parents and any other unlisted type fall to the default and
        /// return an empty GuidItem, as do null inputs.
        /// </summary>
        public static GuidItem Add(this Contracts.Types.Repository.Add newItem, Repository repo)
        {
            if (newItem != null && repo != null)
            {
                switch (newItem.ParentObjType)
                {
                    case Contracts.Types.ObjectType.otElement:
                        // If the lookup returns null, the helper's own null guard turns this into
                        // an unchanged default result.
                        return AddToElement(newItem, repo.GetElementByGuid(newItem.ParentGuid));
                    case Contracts.Types.ObjectType.otPackage:
                        return AddToPackage(newItem, repo.GetPackageByGuid(newItem.ParentGuid));
                    case Contracts.Types.ObjectType.otMethod:
                        return AddToMethod(newItem, repo.GetMethodByGuid(newItem.ParentGuid));
                    case Contracts.Types.ObjectType.otAttribute:
                        return AddToAttribute(newItem, repo.GetAttributeByGuid(newItem.ParentGuid));
                    case Contracts.Types.ObjectType.otConnector:
                        return AddToConnector(newItem, repo.GetConnectorByGuid(newItem.ParentGuid));
                    default:
                        break;
                }
            }
            return new GuidItem();
        }

        /// <summary>
        /// Adds a child of NewObjType to the element's matching collection: nested elements,
        /// diagrams, connectors, attributes, methods or tagged values. An unsupported type leaves
        /// result as constructed. The parent element is saved only when a non-empty GuidItem came
        /// back.
        /// </summary>
        public static GuidItem AddToElement(Contracts.Types.Repository.Add newItem, Element parent)
        {
            GuidItem result = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case Contracts.Types.ObjectType.otElement:
                        // Add<T> creates the item from newItem.Name and newItem.Type and converts
                        // it. T must be the type this collection actually produces.
                        result = parent.Elements.Add<Element>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otDiagram:
                        result = parent.Diagrams.Add<Diagram>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otConnector:
                        // Connectors added here get no ends assigned. The AddConnector overload is
                        // the path that sets ClientID and SupplierID.
                        result = parent.Connectors.Add<Connector>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otAttribute:
                        result = parent.Attributes.Add<EA.Attribute>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otMethod:
                        result = parent.Methods.Add<Method>(newItem); 
                        break;
                    case Contracts.Types.ObjectType.otTaggedValue:
                        result = parent.TaggedValues.Add<TaggedValue>(newItem);
                        break;
                    default:
                        break;
                }
                // The parent is saved only after a successful add. The default branch skips this
                // because result keeps its constructed value.
                if (!result.IsEmpty)
                {
                    parent.Update();
                }
            }
            return result;
        }

        /// <summary>
        /// Package counterpart of AddToElement: elements, sub-packages and diagrams go into the
        /// package's own collections. A tagged value request is forwarded to the package's Element,
        /// and that call's result is returned directly.
        /// </summary>
        public static GuidItem AddToPackage(Contracts.Types.Repository.Add newItem, Package parent)
        {
            GuidItem result = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case Contracts.Types.ObjectType.otElement:
                        result = parent.Elements.Add<Element>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otPackage:
                        result = parent.Packages.Add<Package>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otDiagram:
                        result = parent.Diagrams.Add<Diagram>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otTaggedValue:
                        // Returns immediately, so AddToElement saves the package's element and the
                        // package Update after the switch does not run for this case.
                        return AddToElement(newItem, parent.Element);
                    default:
                        break;
                }
                if (!result.IsEmpty)
                {
                    parent.Update();
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a tagged value, created as MethodTag, or a parameter to a method, and saves the
        /// method when the result is non-empty. Any other NewObjType returns the initial GuidItem
        /// unsaved.
        /// </summary>
        public static GuidItem AddToMethod(Contracts.Types.Repository.Add newItem, Method parent)
        {
            GuidItem result = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case Contracts.Types.ObjectType.otTaggedValue:
                        result = parent.TaggedValues.Add<MethodTag>(newItem);
                        break;
                    case Contracts.Types.ObjectType.otParameter:
                        result = parent.Parameters.Add<Parameter>(newItem);
                        break;
                    default:
                        break;
                }
                if (!result.IsEmpty)
                {
                    parent.Update();
                }
            }
            return result;
        }

        /// <summary>
        /// Attributes accept only tagged values, created as AttributeTag. Every other NewObjType
        /// returns the initial GuidItem without saving the attribute.
        /// </summary>
        public static GuidItem AddToAttribute(Contracts.Types.Repository.Add newItem, EA.Attribute parent)
        {
            GuidItem result = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case Contracts.Types.ObjectType.otTaggedValue:
                        result = parent.TaggedValues.Add<AttributeTag>(newItem);
                        break;
                    default:
                        break;
                }
                if (!result.IsEmpty)
                {
                    parent.Update();
                }
            }
            return result;
        }

        /// <summary>
        /// Connectors likewise accept only tagged values, created as ConnectorTag, and are saved
        /// only after a non-empty result.
        /// </summary>
        public static GuidItem AddToConnector(Contracts.Types.Repository.Add newItem, Connector parent)
        {
            GuidItem result = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case Contracts.Types.ObjectType.otTaggedValue:
                        result = parent.TaggedValues.Add<ConnectorTag>(newItem);
                        break;
                    default:
                        break;
                }
                if (!result.IsEmpty)
                {
                    parent.Update();
                }
            }
            return result;
        }

        /// <summary>
        /// Generic creation step shared by all AddToX helpers. It calls AddNew with the requested
        /// name and type, casts the result to T and converts it with the flag set to true. The cast
        /// is unchecked, so a T that does not match what the collection produces, for example
        /// anything but MethodTag for a method's TaggedValues, throws InvalidCastException.
        /// </summary>
        public static GuidItem Add<T>(this EA.Collection collection, Contracts.Types.Repository.Add newItem)
        {
            return EAToGuidItem((T)collection.AddNew(newItem.Name, newItem.Type), true);
        }


        /// <summary>
        /// Resolves the EA attribute by the contract item's GUID and applies the contract values to
        /// it. Returns false for null inputs, for a missing attribute, or when NeedsUpdate finds
        /// nothing to change.
        /// </summary>
        public static bool Update(this Contracts.Types.Attribute item, Repository repo, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                // A null lookup result is passed on, and the private overload returns false for
                // it.
                var att = repo.GetAttributeByGuid(item.Guid);
                return item.Update(att, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Copies the contract attribute's fields onto the EA attribute and saves it, but only when
        /// NeedsUpdate reports a difference. Because NeedsUpdate runs first, tagged values are
        /// already synchronised before these field writes. Returns the result of eaItem.Update(),
        /// or false when no write was needed.
        /// </summary>
        private static bool Update(this Contracts.Types.Attribute item, EA.Attribute eaItem, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            // NeedsUpdate is evaluated last in this condition, so tag synchronisation happens only
            // when both objects exist.
            if (item != null && eaItem != null && item.NeedsUpdate(eaItem, subItemOptions))
            {
                // Steps run in array order and the final step saves and returns, so every
                // assignment happens before the single save.
                foreach (var step in new int[] { 0, 1, 2, 4, 5, 6, 7, 8, 9, 10 })
                {
                    switch (step)
                    {
                        case 0:
                            eaItem.Alias = item.Alias;
                            break;
                        case 1:
                            eaItem.Stereotype = item.Stereotype;
                            break;
                        case 2:
                            eaItem.ClassifierID = item.ClassifierID;
                            break;
                        case 4:
                            eaItem.Name = item.Name;
                            break;
                        case 5:
                            eaItem.Type = item.Type;
                            break;
                        case 6:
                            eaItem.Default = item.Default;
                            break;
                        case 7:
                            // StereotypeEx is assigned after Stereotype, so it is the last
                            // stereotype value written before the save.
                            eaItem.StereotypeEx = item.StereotypeEx;
                            break;
                        case 8:
                            eaItem.Notes = item.Notes;
                            break;
                        case 9:
                            eaItem.Visibility = item.Visibility;
                            break;
                        case 10:
                            // The save result becomes the return value, so a false from EA reaches
                            // the caller unchanged.
                            return eaItem.Update();
                        default:
                            continue;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the EA element by GUID and hands it to the gated copy-and-save. Returns false
        /// for null inputs, a missing element, or no detected difference.
        /// </summary>
        public static bool Update(this Contracts.Types.Element item, Repository repo, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                var elem = repo.GetElementByGuid(item.Guid);
                return item.Update(elem, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Element version of the gated copy-and-save. NeedsUpdate first synchronises the element's
        /// tagged values, and any differing field, or any tag change, then triggers a write of all
        /// copied fields followed by one save.
        /// </summary>
        private static bool Update(this Contracts.Types.Element item, Element eaItem, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && eaItem != null && item.NeedsUpdate(eaItem, subItemOptions))
            {
                // Steps run in array order, and the save at step 14 is the only exit from the
                // loop.
                foreach (var step in new int[] { 0, 1, 2, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 })
                {
                    switch (step)
                    {
                        case 0:
                            eaItem.Alias = item.Alias;
                            break;
                        case 1:
                            eaItem.ClassifierID = item.ClassifierID;
                            break;
                        case 4:
                            eaItem.MetaType = item.MetaType;
                            break;
                        case 5:
                            eaItem.Status = item.Status;
                            break;
                        case 6:
                            eaItem.StereotypeEx = item.StereotypeEx;
                            break;
                        case 7:
                            // The contract's package and parent IDs are written along with the
                            // other fields, so a changed value in either is saved by the same
                            // Update call.
                            eaItem.PackageID = item.PackageID;
                            break;
                        case 8:
                            eaItem.ParentID = item.ParentID;
                            break;
                        case 9:
                            eaItem.Name = item.Name;
                            break;
                        case 10:
                            eaItem.Subtype = item.Subtype;
                            break;
                        case 11:
                            eaItem.Notes = item.Notes;
                            break;
                        case 12:
                            eaItem.Type = item.Type;
                            break;
                        case 13:
                            eaItem.Stereotype = item.Stereotype;
                            break;
                        case 14:
                            // Returns EA's save result. A false here means the save itself
                            // reported failure, not that nothing changed.
                            return eaItem.Update();
                        default:
                            continue;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the diagram by GUID with an as cast, so a non-Diagram result is treated as
        /// missing and the update returns false.
        /// </summary>
        public static bool Update(this Contracts.Types.Diagram item, Repository repo, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                var diag = repo.GetDiagramByGuid(item.Guid) as Diagram;
                return item.Update(diag, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Diagram variant. NeedsUpdate here compares fields only and does not read subItemOptions,
        /// so this path never synchronises tagged values.
        /// </summary>
        private static bool Update(this Contracts.Types.Diagram item, Diagram eaItem, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && eaItem != null && item.NeedsUpdate(eaItem, subItemOptions))
            {
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7 })
                {
                    switch (step)
                    {
                        case 0:
                            eaItem.Name = item.Name;
                            break;
                        case 1:
                            eaItem.MetaType = item.MetaType;
                            break;
                        case 2:
                            eaItem.ParentID = item.ParentID;
                            break;
                        case 3:
                            eaItem.Notes = item.Notes;
                            break;
                        case 4:
                            eaItem.PackageID = item.PackageID;
                            break;
                        case 5:
                            eaItem.Stereotype = item.Stereotype;
                            break;
                        case 6:
                            eaItem.StereotypeEx = item.StereotypeEx;
                            break;
                        case 7:
                            // Saves after all seven fields have been written and returns EA's
                            // result.
                            return eaItem.Update();
                        default:
                            continue;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the package by GUID. A null package makes the private overload return false.
        /// </summary>
        public static bool Update(this Contracts.Types.Repository.Package item, Repository repo, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                var pack = repo.GetPackageByGuid(item.Guid);
                return item.Update(pack, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Only ParentID and Name are written, matching the two fields NeedsUpdate compares for
        /// packages. A ParentID difference alone is enough to trigger the save.
        /// </summary>
        private static bool Update(this Contracts.Types.Repository.Package item, Package eaItem, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && eaItem != null && item.NeedsUpdate(eaItem, subItemOptions))
            {
                foreach (var step in new int[] { 0, 1, 2 })
                {
                    switch (step)
                    {
                        case 0:
                            eaItem.ParentID = item.ParentID;
                            break;
                        case 1:
                            eaItem.Name = item.Name;
                            break;
                        case 2:
                            return eaItem.Update();
                        default:
                            continue;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the method by GUID and applies the contract values, including tag and parameter
        /// synchronisation done inside NeedsUpdate.
        /// </summary>
        public static bool Update(this Contracts.Types.Method item, Repository repo, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                var meth = repo.GetMethodByGuid(item.Guid);
                return item.Update(meth, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Method variant. NeedsUpdate synchronises both tagged values and parameters before the
        /// method's own ten fields are compared, copied and saved.
        /// </summary>
        private static bool Update(this Contracts.Types.Method item, Method eaItem, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && eaItem != null && item.NeedsUpdate(eaItem, subItemOptions))
            {
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 })
                {
                    switch (step)
                    {
                        case 0:
                            eaItem.Alias = item.Alias;
                            break;
                        case 1:
                            eaItem.Stereotype = item.Stereotype;
                            break;
                        case 2:
                            eaItem.Notes = item.Notes;
                            break;
                        case 3:
                            eaItem.ReturnType = item.ReturnType;
                            break;
                        case 4:
                            eaItem.Code = item.Code;
                            break;
                        case 5:
                            eaItem.Name = item.Name;
                            break;
                        case 6:
                            eaItem.ClassifierID = item.ClassifierID;
                            break;
                        case 7:
                            eaItem.Behavior = item.Behavior;
                            break;
                        case 8:
                            eaItem.StereotypeEx = item.StereotypeEx;
                            break;
                        case 9:
                            eaItem.Visibility = item.Visibility;
                            break;
                        case 10:
                            // Returns EA's save result once all ten fields have been assigned.
                            return eaItem.Update();
                        default:
                            continue;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the connector by GUID and applies the contract values. A null connector returns
        /// false.
        /// </summary>
        public static bool Update(this Contracts.Types.Connector item, Repository repo, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                var conn = repo.GetConnectorByGuid(item.Guid);
                return item.Update(conn, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Connector variant. ClientID and SupplierID are copied from the contract object, so this
        /// path can also change the connector's ends along with its other fields.
        /// </summary>
        private static bool Update(this Contracts.Types.Connector item, Connector eaItem, Contracts.Types.Repository.ItemOptions subItemOptions = null)
        {
            if (item != null && eaItem != null && item.NeedsUpdate(eaItem, subItemOptions))
            {
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 })
                {
                    switch (step)
                    {
                        case 0:
                            eaItem.Alias = item.Alias;
                            break;
                        case 1:
                            eaItem.ClientID = item.ClientID;
                            break;
                        case 2:
                            eaItem.DiagramID = item.DiagramID;
                            break;
                        case 3:
                            eaItem.MetaType = item.MetaType;
                            break;
                        case 4:
                            eaItem.Name = item.Name;
                            break;
                        case 5:
                            eaItem.Notes = item.Notes;
                            break;
                        case 6:
                            eaItem.SequenceNo = item.SequenceNo;
                            break;
                        case 7:
                            eaItem.Stereotype = item.Stereotype;
                            break;
                        case 8:
                            eaItem.StereotypeEx = item.StereotypeEx;
                            break;
                        case 9:
                            eaItem.Subtype = item.Subtype;
                            break;
                        case 10:
                            eaItem.SupplierID = item.SupplierID;
                            break;
                        case 11:
                            eaItem.Type = item.Type;
                            break;
                        case 12:
                            // The save follows the twelve field writes in steps 0 to 11.
                            return eaItem.Update();
                        default:
                            continue;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This check is not side-effect free. It first writes tagged-value changes through
        /// eaItem.Update(tags, options), which may add, delete or save tags. That call is stored in
        /// result before the comparison chain so it always runs, even when an earlier field
        /// comparison would short-circuit the ||. A tag change alone therefore makes the attribute
        /// count as needing an update.
        /// </summary>
        public static bool NeedsUpdate(this Contracts.Types.Attribute item, EA.Attribute eaItem, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (item != null && eaItem != null)
            {
                var result = eaItem.Update(item.TaggedValues, subItemOptions);
                // Fields are compared with != directly. For strings this is value equality, so
                // null on one side and an empty string on the other count as different and trigger
                // a write.
                return eaItem.Alias != item.Alias
                    || eaItem.ClassifierID != item.ClassifierID
                    || eaItem.Default != item.Default
                    || eaItem.Name != item.Name
                    || eaItem.Notes != item.Notes
                    || eaItem.Stereotype != item.Stereotype
                    || eaItem.StereotypeEx != item.StereotypeEx
                    || eaItem.Type != item.Type
                    || eaItem.Visibility != item.Visibility
                    || result;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as the attribute check. Tags are synchronised first, then twelve element
        /// fields are compared, and any difference or tag change returns true.
        /// </summary>
        public static bool NeedsUpdate(this Contracts.Types.Element item, EA.Element eaItem, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (item != null && eaItem != null)
            {
                var result = eaItem.Update(item.TaggedValues, subItemOptions);
                return eaItem.Alias != item.Alias
                    || eaItem.ClassifierID != item.ClassifierID
                    || eaItem.Name != item.Name
                    || eaItem.Notes != item.Notes
                    || eaItem.MetaType != item.MetaType
                    || eaItem.Status != item.Status
                    || eaItem.PackageID != item.PackageID
                    || eaItem.ParentID != item.ParentID
                    || eaItem.Stereotype != item.Stereotype
                    || eaItem.StereotypeEx != item.StereotypeEx
                    || eaItem.Subtype != item.Subtype
                    || eaItem.Type != item.Type
                    || result;
            }
            return false;
        }

        /// <summary>
        /// Pure comparison of seven diagram fields. subItemOptions is not read and no tags are
        /// touched.
        /// </summary>
        public static bool NeedsUpdate(this Contracts.Types.Diagram item, Diagram eaItem, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Name != item.Name
                    || eaItem.Notes != item.Notes
                    || eaItem.MetaType != item.MetaType
                    || eaItem.ParentID != item.ParentID
                    || eaItem.PackageID != item.PackageID
                    || eaItem.Stereotype != item.Stereotype
                    || eaItem.StereotypeEx != item.StereotypeEx;
            }
            return false;
        }

        /// <summary>
        /// Only Name and ParentID are compared, and subItemOptions is not read.
        /// </summary>
        public static bool NeedsUpdate(this Contracts.Types.Repository.Package item, Package eaItem, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Name != item.Name
                    || eaItem.ParentID != item.ParentID;
            }
            return false;
        }

        /// <summary>
        /// Synchronises tagged values and then parameters before comparing. Both results are
        /// captured up front so each sync runs regardless of the field comparisons below.
        /// </summary>
        public static bool NeedsUpdate(this Contracts.Types.Method item, Method eaItem, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (item != null && eaItem != null)
            {
                var result = eaItem.Update(item.TaggedValues, subItemOptions);
                var resultParam = eaItem.Update(item.Parameters, subItemOptions);
                return eaItem.Alias != item.Alias
                    || eaItem.Behavior != item.Behavior
                    || eaItem.Code != item.Code
                    || eaItem.ClassifierID != item.ClassifierID
                    || eaItem.Name != item.Name
                    || eaItem.Notes != item.Notes
                    || eaItem.ReturnType != item.ReturnType
                    || eaItem.Stereotype != item.Stereotype
                    || eaItem.StereotypeEx != item.StereotypeEx
                    || eaItem.Visibility != item.Visibility
                    || resultParam
                    || result;
            }
            return false;
        }

        /// <summary>
        /// Synchronises the connector's tags first, then compares twelve connector fields. A tag
        /// change alone returns true.
        /// </summary>
        public static bool NeedsUpdate(this Contracts.Types.Connector item, Connector eaItem, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (item != null && eaItem != null)
            {
                var result = eaItem.Update(item.TaggedValues, subItemOptions);
                return eaItem.Alias != item.Alias
                    || eaItem.ClientID != item.ClientID
                    || eaItem.DiagramID != item.DiagramID
                    || eaItem.MetaType != item.MetaType
                    || eaItem.Name != item.Name
                    || eaItem.Notes != item.Notes
                    || eaItem.SequenceNo != item.SequenceNo
                    || eaItem.Stereotype != item.Stereotype
                    || eaItem.StereotypeEx != item.StereotypeEx
                    || eaItem.Subtype != item.Subtype
                    || eaItem.SupplierID != item.SupplierID
                    || eaItem.Type != item.Type
                    || result;
            }
            return false;
        }

        /// <summary>
        /// Compares Name, Value and Notes, and returns false when either side is null. In the
        /// generic collection Update, that false means skip, which is how a contract tag with no EA
        /// match is ignored when AddNew is off.
        /// </summary>
        public static bool NeedsUpdate(AttributeTag eaItem, Contracts.Types.TaggedValue item)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Name != item.Name
                    || eaItem.Value != item.Value
                    || eaItem.Notes != item.Notes;
            }
            return false;
        }

        /// <summary>
        /// Same three-field comparison for method tags, with the same null-means-false rule.
        /// </summary>
        public static bool NeedsUpdate(MethodTag eaItem, Contracts.Types.TaggedValue item)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Name != item.Name
                    || eaItem.Value != item.Value
                    || eaItem.Notes != item.Notes;
            }
            return false;
        }

        /// <summary>
        /// Same three-field comparison for connector tags.
        /// </summary>
        public static bool NeedsUpdate(ConnectorTag eaItem, Contracts.Types.TaggedValue item)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Name != item.Name
                    || eaItem.Value != item.Value
                    || eaItem.Notes != item.Notes;
            }
            return false;
        }

        /// <summary>
        /// Same three-field comparison for plain element tagged values.
        /// </summary>
        public static bool NeedsUpdate(TaggedValue eaItem, Contracts.Types.TaggedValue item)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Name != item.Name
                    || eaItem.Value != item.Value
                    || eaItem.Notes != item.Notes;
            }
            return false;
        }

        /// <summary>
        /// Compares ten parameter fields, which are exactly the fields the parameter update
        /// callback writes, so a true here is fully resolved by that callback.
        /// </summary>
        public static bool NeedsUpdate(Parameter eaItem, Contracts.Types.Parameter item)
        {
            if (item != null && eaItem != null)
            {
                return eaItem.Alias != item.Alias
                    || eaItem.ClassifierID != item.ClassifierID
                    || eaItem.Default != item.Default
                    || eaItem.IsConst != item.IsConst
                    || eaItem.Kind != item.Kind
                    || eaItem.Name != item.Name
                    || eaItem.Notes != item.Notes
                    || eaItem.Stereotype != item.Stereotype
                    || eaItem.StereotypeEx != item.StereotypeEx
                    || eaItem.Type != item.Type;
            }
            return false;
        }

        /// <summary>
        /// Reconciles an EA collection with a list of contract items using four callbacks: addNew
        /// creates an EA item, compare pairs an EA item with a contract item, needsUpdate decides
        /// whether a write is due, and update writes and saves. RemoveMissing deletes EA items that
        /// no contract item matches, and AddNew creates EA items for unmatched contract items.
        /// Returns true if anything was deleted or any update call returned true.
        /// </summary>
        public static bool Update<T, U>(this EA.Collection collection, IEnumerable<U> tags, Func<EA.Collection, U, T> addNew, Func<T, U, bool> compare, Func<T, U, bool> needsUpdate, Func<T, U, bool> update, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            var result = false;
            // A null collection or contract list leaves the result false and changes nothing.
            if (collection != null && tags != null)
            {
                result = false;
                if (subItemOptions != null && subItemOptions.RemoveMissing)
                {
                    // Pairs each T with its position in the OfType<T> sequence, keeps the pairs no
                    // contract item matches, and sorts them by position descending. Deleting from
                    // the highest index down keeps the remaining indexes valid: with unmatched
                    // items at 1 and 3, index 3 is deleted first, so item 1 has not moved when its
                    // turn comes.
                    List<Pair<T, int>> remItems = collection.OfType<T>().Select((v, i) => new Pair<T, int>(v, i)).Where(p => !tags.Any(t => compare(p.First, t))).OrderByDescending(p => p.Second).ToList();
                    foreach (var item in remItems)
                    {
                        // Delete takes a short index, hence the cast. Each deletion alone is
                        // enough to make the overall result true.
                        collection.Delete((short)item.Second);
                        result = true;
                    }
                }
                foreach (var tag in tags)
                {
                    bool newItem = false;
                    // The first EA item that compare accepts is used. Any later items that also
                    // match are left untouched by this contract item.
                    T col = collection.OfType<T>().FirstOrDefault(c => compare(c, tag));
                    // With no match and AddNew off, col stays null. needsUpdate then receives
                    // null, and the NeedsUpdate overloads return false for null, so the contract
                    // item is skipped.
                    if (col == null && subItemOptions != null && subItemOptions.AddNew)
                    {
                        newItem = true;
                        col = addNew(collection, tag);
                    }
                    // A freshly added item always goes to update so its values get written. An
                    // existing item goes to update only when needsUpdate reports a difference.
                    if (!newItem && !needsUpdate(col, tag))
                        continue;
                    // The |= keeps result true once any deletion or update has succeeded.
                    result |= update(col, tag);
                }
            }
            return result;
        }

        /// <summary>
        /// Binds the generic reconciler to an attribute's tags. New tags are created with the
        /// contract name and an empty value, and the new tag's GUID and ID are written back into
        /// the contract object t, so the caller's data then refers to the created tag. Matching
        /// uses TagGUID when the contract item has a GUID and falls back to Name otherwise.
        /// </summary>
        public static bool Update(this EA.Attribute eaItem, IEnumerable<Contracts.Types.TaggedValue> tags, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (eaItem != null && tags != null)
            {
                return eaItem.TaggedValues.Update(tags,
                    (c, t) => {
                        // The empty value is filled in by the update callback, which always runs
                        // for a newly added item.
                        var tag = c.AddNew(t.Name, String.Empty) as AttributeTag;
                        t.Guid = tag.TagGUID;
                        t.Id = tag.TagID;
                        return tag;
                    },
                    (c, t) => !String.IsNullOrEmpty(t.Guid) ? c.TagGUID == t.Guid : c.Name == t.Name,
                    (c, t) => NeedsUpdate(c, t),
                    (c, t) => {
                        // Name, Value and Notes are the same three fields NeedsUpdate compares, so
                        // one update resolves any reported difference.
                        c.Name = t.Name;
                        c.Value = t.Value;
                        c.Notes = t.Notes;
                        return c.Update();
                    }, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Same binding for connector tags, which are identified by TagGUID and TagID. GUID-first
        /// matching falls back to the tag name.
        /// </summary>
        public static bool Update(this EA.Connector eaItem, IEnumerable<Contracts.Types.TaggedValue> tags, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (eaItem != null && tags != null)
            {
                return eaItem.TaggedValues.Update(tags,
                    (c, t) => {
                        var tag = c.AddNew(t.Name, String.Empty) as ConnectorTag;
                        t.Id = tag.TagID;
                        t.Guid = tag.TagGUID;
                        return tag;
                    },
                    (c, t) => !String.IsNullOrEmpty(t.Guid) ? c.TagGUID == t.Guid : c.Name == t.Name,
                    (c, t) => NeedsUpdate(c, t),
                    (c, t) => {
                        c.Name = t.Name;
                        c.Value = t.Value;
                        c.Notes = t.Notes;
                        return c.Update();
                    }, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Same binding for method tags. The created tag's ID and GUID are copied back into the
        /// contract object before it is returned.
        /// </summary>
        public static bool Update(this EA.Method eaItem, IEnumerable<Contracts.Types.TaggedValue> tags, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (eaItem != null && tags != null)
            {
                return eaItem.TaggedValues.Update(tags,
                    (c, t) => {
                        var tag = c.AddNew(t.Name, String.Empty) as MethodTag;
                        t.Id = tag.TagID;
                        t.Guid = tag.TagGUID;
                        return tag;
                    },
                    (c, t) => !String.IsNullOrEmpty(t.Guid) ? c.TagGUID == t.Guid : c.Name == t.Name,
                    (c, t) => NeedsUpdate(c, t),
                    (c, t) => {
                        c.Name = t.Name;
                        c.Value = t.Value;
                        c.Notes = t.Notes;
                        return c.Update();
                    }, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Element tags are plain TaggedValue objects whose identity lives in PropertyGUID and
        /// PropertyID, so both the write-back after creation and the GUID match use those
        /// properties instead of TagGUID and TagID.
        /// </summary>
        public static bool Update(this EA.Element eaItem, IEnumerable<Contracts.Types.TaggedValue> tags, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (eaItem != null && tags != null)
            {
                return eaItem.TaggedValues.Update(tags,
                    (c, t) => {
                        var tag = c.AddNew(t.Name, String.Empty) as TaggedValue;
                        t.Guid = tag.PropertyGUID;
                        t.Id = tag.PropertyID;
                        return tag;
                    },
                    (c, t) => !String.IsNullOrEmpty(t.Guid) ? c.PropertyGUID == t.Guid : c.Name == t.Name,
                    (c, t) => NeedsUpdate(c, t),
                    (c, t) => {
                        c.Name = t.Name;
                        c.Value = t.Value;
                        c.Notes = t.Notes;
                        return c.Update();
                    }, subItemOptions);
            }
            return false;
        }

        /// <summary>
        /// Parameters are matched by ParameterGUID alone, with no name fallback, so a contract
        /// parameter pairs only with the EA parameter carrying the same GUID. When none does and
        /// AddNew is set, a new parameter is created by name.
        /// </summary>
        public static bool Update(this EA.Method eaItem, IEnumerable<Contracts.Types.Parameter> param, Contracts.Types.Repository.ItemOptions subItemOptions)
        {
            if (eaItem != null && param != null)
            {
                return eaItem.Parameters.Update(param,
                    (c, t) => c.AddNew(t.Name, String.Empty) as Parameter,
                    (c, t) => c.ParameterGUID == t.Guid,
                    (c, t) => NeedsUpdate(c, t),
                    (c, t) => {
                        // All ten compared fields are copied before the single save, so the
                        // parameter is written in one Update call.
                        c.Alias = t.Alias;
                        c.Default = t.Default;
                        c.StereotypeEx = t.StereotypeEx;
                        c.Name = t.Name;
                        c.Notes = t.Notes;
                        c.IsConst = t.IsConst;
                        c.ClassifierID = t.ClassifierID;
                        c.Type = t.Type;
                        c.Kind = t.Kind;
                        c.Stereotype = t.Stereotype;
                        return c.Update();
                    }, subItemOptions);
            }
            return false;
        }




        #region ToPipe
        ///<summary>Converts EA.ObjectType to Contracts.Types.ObjectType</summary>
        public static Contracts.Types.ObjectType ToPipe(this EA.ObjectType objectType)
        {
            // Direct numeric cast that assumes both enums assign the same number to each member.
            // No range check is made, so a value with no contract counterpart becomes an unnamed
            // enum value instead of failing.
            return (Contracts.Types.ObjectType)objectType;
        }

        /// <summary>
        /// Converts a plain element tagged value, taking its identity from PropertyID and
        /// PropertyGUID. A null tag yields a default contract object instead of null.
        /// </summary>
        public static Contracts.Types.TaggedValue ToPipe(this TaggedValue tag)
        {
            if (tag != null)
            {
                return new Contracts.Types.TaggedValue()
                {
                    Id = tag.PropertyID,
                    Guid = tag.PropertyGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = Contracts.Types.ObjectType.otTaggedValue
                };
            }
            return new Contracts.Types.TaggedValue();
        }

        /// <summary>
        /// Method tags use TagID and TagGUID and are marked otMethodTag, so the contract object
        /// records which kind of tag it came from.
        /// </summary>
        public static Contracts.Types.TaggedValue ToPipe(this MethodTag tag)
        {
            if (tag != null)
            {
                return new Contracts.Types.TaggedValue()
                {
                    Id = tag.TagID,
                    Guid = tag.TagGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = Contracts.Types.ObjectType.otMethodTag
                };
            }
            return new Contracts.Types.TaggedValue();
        }

        /// <summary>
        /// Attribute tags follow the method-tag mapping and are marked otAttributeTag.
        /// </summary>
        public static Contracts.Types.TaggedValue ToPipe(this AttributeTag tag)
        {
            if (tag != null)
            {
                return new Contracts.Types.TaggedValue()
                {
                    Id = tag.TagID,
                    Guid = tag.TagGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = Contracts.Types.ObjectType.otAttributeTag
                };
            }
            return new Contracts.Types.TaggedValue();
        }

        /// <summary>
        /// Connector tags follow the same mapping and are marked otConnectorTag.
        /// </summary>
        public static Contracts.Types.TaggedValue ToPipe(this ConnectorTag tag)
        {
            if (tag != null)
            {
                return new Contracts.Types.TaggedValue()
                {
                    Id = tag.TagID,
                    Guid = tag.TagGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = Contracts.Types.ObjectType.otConnectorTag
                };
            }
            return new Contracts.Types.TaggedValue();
        }

        /// <summary>
        /// Parameter tags carry no ID or Notes here. The contract Name is taken from the Tag
        /// property, and ObjType is otParamTag.
        /// </summary>
        public static Contracts.Types.TaggedValue ToPipe(this ParamTag tag)
        {
            if (tag != null)
            {
                return new Contracts.Types.TaggedValue()
                {
                    Guid = tag.PropertyGUID,
                    FQName = tag.FQName,
                    Name = tag.Tag,
                    Value = tag.Value,
                    ObjType = Contracts.Types.ObjectType.otParamTag
                };
            }
            return new Contracts.Types.TaggedValue();
        }

        /// <summary>
        /// Copies every scalar parameter field, then attaches the parameter's tags converted as
        /// ParamTag. A null parameter yields a default contract parameter.
        /// </summary>
        public static Contracts.Types.Parameter ToPipe(this Parameter param)
        {
            if (param != null)
            {
                var result = new Contracts.Types.Parameter()
                {
                    Guid = param.ParameterGUID,
                    Alias = param.Alias,
                    ClassifierID = param.ClassifierID,
                    Default = param.Default,
                    IsConst = param.IsConst,
                    Kind = param.Kind,
                    Name = param.Name,
                    Notes = param.Notes,
                    ObjType = param.ObjectType.ToPipe(),
                    OperationID = param.OperationID,
                    Stereotype = param.Stereotype,
                    StereotypeEx = param.StereotypeEx,
                    Type = param.Type
                };
                // OfType drops any tag entry that is not a ParamTag before conversion.
                result.AddTaggedValues(param.TaggedValues.OfType<ParamTag>().Select(t => ToPipe(t)));
                return result;
            }
            return new Contracts.Types.Parameter();
        }

        /// <summary>
        /// Builds the contract package field by field in step order. The package's own element is
        /// reduced to a GuidItem. Child elements, packages and diagrams are listed only when
        /// options is non-null and IncludeCollections is set; otherwise those collections keep
        /// their constructed values.
        /// </summary>
        public static Contracts.Types.Repository.Package ToPipe(this EA.Package item, Contracts.Types.AnswerOptions options)
        {
            if (item != null)
            {
                var result = new Contracts.Types.Repository.Package();
                // The result starts as a new object, so any field not assigned by a step keeps its
                // contract default.
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 9 })
                {
                    switch (step)
                    {
                        case 0:
                            result.ObjType = item.ObjectType.ToPipe();
                            break;
                        case 1:
                            result.Name = item.Name;
                            break;
                        case 2:
                            result.IsModel = item.IsModel;
                            break;
                        case 3:
                            // ToUniversalTime treats a DateTime whose Kind is Unspecified as local
                            // time. ToString() then formats it with the current culture's pattern.
                            result.UTCModified = item.Modified.ToUniversalTime().ToString();
                            break;
                        case 4:
                            result.Element = EAToGuidItem(item.Element, false);
                            break;
                        case 5:
                            result.ParentID = item.ParentID;
                            break;
                        case 6:
                            result.UTCCreated = item.Created.ToUniversalTime().ToString();
                            break;
                        case 7:
                            result.Id = item.PackageID;
                            break;
                        case 9:
                            result.Guid = item.PackageGUID;
                            break;
                        default:
                            continue;
                    }
                }
                if (options != null && options.IncludeCollections)
                {
                    // Each child is reduced to its GUID and converted object type. OfType skips
                    // any entry that is not of the requested EA type.
                    result.Elements = ObjectConversionExtensions.ToGuidCollection(item.Elements.OfType<Element>(), v => v.ElementGUID, v => v.ObjectType.ToPipe());
                    result.Packages = ObjectConversionExtensions.ToGuidCollection(item.Packages.OfType<Package>(), v => v.PackageGUID, v => v.ObjectType.ToPipe());
                    result.Diagrams = ObjectConversionExtensions.ToGuidCollection(item.Diagrams.OfType<Diagram>(), v => v.DiagramGUID, v => v.ObjectType.ToPipe());
                }
                return result;
            }
            return new Contracts.Types.Repository.Package();
        }

        /// <summary>
        /// Same stepwise copy for a diagram, with UTC created and modified dates. Under
        /// IncludeCollections, DiagramLinks become a list of their ConnectorIDs and DiagramObjects
        /// a list of their ElementIDs, so the contract carries numeric IDs here rather than GUIDs.
        /// </summary>
        public static Contracts.Types.Diagram ToPipe(this EA.Diagram item, Contracts.Types.AnswerOptions options)
        {
            if (item != null)
            {
                var result = new Contracts.Types.Diagram();
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10, 11, 12, 13 })
                {
                    switch (step)
                    {
                        case 0:
                            result.Id = item.DiagramID;
                            break;
                        case 1:
                            result.ParentID = item.ParentID;
                            break;
                        case 2:
                            result.PackageID = item.PackageID;
                            break;
                        case 3:
                            result.StereotypeEx = item.StereotypeEx;
                            break;
                        case 4:
                            result.Stereotype = item.Stereotype;
                            break;
                        case 5:
                            result.Guid = item.DiagramGUID;
                            break;
                        case 6:
                            result.UTCModifiedDate = item.ModifiedDate.ToUniversalTime().ToString();
                            break;
                        case 7:
                            result.Notes = item.Notes;
                            break;
                        case 8:
                            result.MetaType = item.MetaType;
                            break;
                        case 10:
                            result.UTCCreatedDate = item.CreatedDate.ToUniversalTime().ToString();
                            break;
                        case 11:
                            result.ObjType = item.ObjectType.ToPipe();
                            break;
                        case 12:
                            result.Name = item.Name;
                            break;
                        case 13:
                            result.Type = item.Type;
                            break;
                        default:
                            continue;
                    }
                }
                // Without options, or with IncludeCollections off, the link and object lists keep
                // their constructed values.
                if (options != null && options.IncludeCollections)
                {
                    result.DiagramLinks = item.DiagramLinks.OfType<DiagramLink>().Select(dl => dl.ConnectorID).ToList();
                    result.DiagramObjects = item.DiagramObjects.OfType<DiagramObject>().Select(dl => dl.ElementID).ToList();
                }
                return result;
            }
            return new Contracts.Types.Diagram();
        }

        /// <summary>
        /// Element conversion, with child elements, attributes, connectors, diagrams and methods
        /// added as GUID collections only under IncludeCollections. A null element yields a default
        /// contract element.
        /// </summary>
        public static Contracts.Types.Element ToPipe(this EA.Element item, Contracts.Types.AnswerOptions options)
        {
            if (item != null)
            {
                var result = new Contracts.Types.Element();
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 })
                {
                    switch (step)
                    {
                        case 0:
                            result.Subtype = item.Subtype;
                            // Tags are read as plain TaggedValue objects. Entries of other types
                            // are skipped by OfType.
                            result.AddTaggedValues(item.TaggedValues.OfType<TaggedValue>().Select(t => ToPipe(t)));
                            // The nested sequence runs completely inside step 0, so Type,
                            // IsComposite, both UTC timestamps and the composite diagram GUID are
                            // filled before ObjType is set in step 1.
                            foreach (var step2 in new int[] { 0, 1, 2, 3, 4 })
                            {
                                switch (step2)
                                {
                                    case 0:
                                        result.Type = item.Type;
                                        break;
                                    case 1:
                                        result.IsComposite = item.IsComposite;
                                        break;
                                    case 2:
                                        result.UTCCreated = item.Created.ToUniversalTime().ToString();
                                        break;
                                    case 3:
                                        result.UTCModified = item.Modified.ToUniversalTime().ToString();
                                        break;
                                    case 4:
                                        // CompositeDiagram is cast with as. When it is null or not
                                        // a Diagram, the GUID falls back to an empty string, never
                                        // null.
                                        result.CompositeDiagram = (item.CompositeDiagram as Diagram)?.DiagramGUID ?? string.Empty;
                                        break;
                                    default:
                                        continue;
                                }
                            }
                            break;
                        case 1:
                            result.ObjType = item.ObjectType.ToPipe();
                            break;
                        case 2:
                            result.Guid = item.ElementGUID;
                            break;
                        case 3:
                            result.Alias = item.Alias;
                            break;
                        case 4:
                            result.Notes = item.Notes;
                            break;
                        case 5:
                            result.PackageID = item.PackageID;
                            break;
                        case 6:
                            result.ClassifierID = item.ClassifierID;
                            break;
                        case 7:
                            result.Stereotype = item.Stereotype;
                            break;
                        case 8:
                            result.ParentID = item.ParentID;
                            break;
                        case 9:
                            result.Name = item.Name;
                            break;
                        case 10:
                            result.Status = item.Status;
                            break;
                        case 11:
                            result.MetaType = item.MetaType;
                            break;
                        case 12:
                            result.Id = item.ElementID;
                            break;
                        case 13:
                            result.StereotypeEx = item.StereotypeEx;
                            break;
                        case 14:
                            result.Locked = item.Locked;
                            break;
                        default:
                            continue;
                    }
                }
                // Collections are filled after all scalar steps and only when options is non-null
                // with IncludeCollections set.
                if (options != null && options.IncludeCollections)
                {
                    result.Elements = ObjectConversionExtensions.ToGuidCollection(item.Elements.OfType<Element>(), v => v.ElementGUID, v => v.ObjectType.ToPipe());
                    result.Attributes = ObjectConversionExtensions.ToGuidCollection(item.Attributes.OfType<EA.Attribute>(), v => v.AttributeGUID, v => v.ObjectType.ToPipe());
                    result.Connectors = ObjectConversionExtensions.ToGuidCollection(item.Connectors.OfType<Connector>(), v => v.ConnectorGUID, v => v.ObjectType.ToPipe());
                    result.Diagrams = ObjectConversionExtensions.ToGuidCollection(item.Diagrams.OfType<Diagram>(), v => v.DiagramGUID, v => v.ObjectType.ToPipe());
                    result.Methods = ObjectConversionExtensions.ToGuidCollection(item.Methods.OfType<EA.Method>(), v => v.MethodGUID, v => v.ObjectType.ToPipe());
                }
                return result;
            }
            return new Contracts.Types.Element();
        }

        /// <summary>
        /// Connector conversion takes no options, so no child collections are added. Tags are
        /// attached as ConnectorTag values, and a null connector yields a default contract object.
        /// </summary>
        public static Contracts.Types.Connector ToPipe(this EA.Connector item)
        {
            if (item != null)
            {
                var result = new Contracts.Types.Connector
                {
                    Guid = item.ConnectorGUID,
                    Id = item.ConnectorID,
                    Alias = item.Alias,
                    ClientID = item.ClientID,
                    DiagramID = item.DiagramID,
                    MetaType = item.MetaType,
                    Name = item.Name,
                    Notes = item.Notes,
                    ObjType = item.ObjectType.ToPipe(),
                    SequenceNo = item.SequenceNo,
                    Stereotype = item.Stereotype,
                    StereotypeEx = item.StereotypeEx,
                    Subtype = item.Subtype,
                    SupplierID = item.SupplierID,
                    Type = item.Type
                };
                result.AddTaggedValues(item.TaggedValues.OfType<ConnectorTag>().Select(t => ToPipe(t)));
                return result;
            }
            return new Contracts.Types.Connector();
        }

        /// <summary>
        /// Attribute conversion. The last step attaches the AttributeTag values and sets Visibility
        /// together, and a null attribute yields a default contract attribute.
        /// </summary>
        public static Contracts.Types.Attribute ToPipe(this EA.Attribute item)
        {
            if (item != null)
            {
                var result = new Contracts.Types.Attribute();
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 })
                {
                    switch (step)
                    {
                        case 0:
                            result.Default = item.Default;
                            break;
                        case 1:
                            result.Alias = item.Alias;
                            break;
                        case 2:
                            result.ObjType = item.ObjectType.ToPipe();
                            break;
                        case 3:
                            result.StereotypeEx = item.StereotypeEx;
                            break;
                        case 4:
                            result.Id = item.AttributeID;
                            break;
                        case 5:
                            result.Guid = item.AttributeGUID;
                            break;
                        case 6:
                            result.ClassifierID = item.ClassifierID;
                            break;
                        case 7:
                            result.Type = item.Type;
                            break;
                        case 8:
                            result.Notes = item.Notes;
                            break;
                        case 9:
                            result.Name = item.Name;
                            break;
                        case 10:
                            result.Stereotype = item.Stereotype;
                            break;
                        case 11:
                            result.ParentID = item.ParentID;
                            break;
                        case 12:
                            result.AddTaggedValues(item.TaggedValues.OfType<AttributeTag>().Select(t => ToPipe(t))); 
                            result.Visibility = item.Visibility; 
                            break;
                        default:
                            continue;
                    }
                }
                return result;
            }
            return new Contracts.Types.Attribute();
        }

        /// <summary>
        /// Method conversion. Unlike element children, parameters are converted in full through the
        /// Parameter ToPipe regardless of any options, and tags are attached as MethodTag values in
        /// the last step.
        /// </summary>
        public static Contracts.Types.Method ToPipe(this EA.Method item)
        {
            if (item != null)
            {
                var result = new Contracts.Types.Method();
                foreach (var step in new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 })
                {
                    switch (step)
                    {
                        case 0:
                            result.Behavior = item.Behavior;
                            break;
                        case 1:
                            result.ObjType = item.ObjectType.ToPipe();
                            break;
                        case 2:
                            result.ClassifierID = item.ClassifierID;
                            break;
                        case 3:
                            result.Notes = item.Notes;
                            break;
                        case 4:
                            result.Guid = item.MethodGUID;
                            break;
                        case 5:
                            result.Alias = item.Alias;
                            break;
                        case 6:
                            result.Id = item.MethodID;
                            break;
                        case 7:
                            result.Code = item.Code;
                            break;
                        case 8:
                            result.Name = item.Name;
                            break;
                        case 9:
                            // ToList materialises the converted parameters immediately, so the
                            // contract holds a finished list rather than a query over the EA
                            // collection.
                            result.Parameters = item.Parameters.OfType<Parameter>().Select(p => ToPipe(p)).ToList();
                            break;
                        case 10:
                            result.StereotypeEx = item.StereotypeEx;
                            break;
                        case 11:
                            result.ReturnType = item.ReturnType;
                            break;
                        case 12:
                            result.Stereotype = item.Stereotype;
                            break;
                        case 13:
                            result.ParentID = item.ParentID;
                            break;
                        case 14:
                            result.AddTaggedValues(item.TaggedValues.OfType<MethodTag>().Select(t => ToPipe(t)));
                            result.Visibility = item.Visibility;
                            break;
                        default:
                            continue;
                    }
                }
                return result;
            }
            return new Contracts.Types.Method();
        }
        #endregion
    }
}
