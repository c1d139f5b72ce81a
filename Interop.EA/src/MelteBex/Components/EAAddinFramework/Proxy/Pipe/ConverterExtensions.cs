/*
 * Maps between EA automation objects and the pipe contract types in both directions. Incoming
 * updates are routed by object kind, and the EA object is found by GUID. NeedsUpdate then compares
 * it field by field and also syncs its tagged values and parameters through the generic collection
 * Update, after which the changed fields are written and saved. Add requests create children
 * through Collection.AddNew, save the child and then the parent, and answer with a GuidItem. The
 * ToPipe methods copy EA objects into contract objects, listing child GUIDs only when
 * AnswerOptions asks for collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EA;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using Attribute = MelteBex.Components.EAAddinFramework.Contracts.Types.Attribute;
using Connector = MelteBex.Components.EAAddinFramework.Contracts.Types.Connector;
using Diagram = MelteBex.Components.EAAddinFramework.Contracts.Types.Diagram;
using Element = MelteBex.Components.EAAddinFramework.Contracts.Types.Element;
using Method = MelteBex.Components.EAAddinFramework.Contracts.Types.Method;
using ObjectType = MelteBex.Components.EAAddinFramework.Contracts.Types.ObjectType;
using Package = MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.Package;
using Parameter = MelteBex.Components.EAAddinFramework.Contracts.Types.Parameter;
using Repository = EA.Repository;
using TaggedValue = MelteBex.Components.EAAddinFramework.Contracts.Types.TaggedValue;

namespace MelteBex.Components.EAAddinFramework.Proxy.Pipe
{
    /// <summary>
    /// Holds no fields; each method works only on its arguments and the EA objects reached from
    /// them.
    /// </summary>
    public static class ConverterExtensions
    {
        /// <summary>
        /// Routes a whole-object update to the typed overload for whichever member of the oneof is
        /// set, passing along the request's sub-item options. Returns false when either argument is
        /// null, or when the oneof holds a kind not listed here or no member at all.
        /// </summary>
        public static bool Update(this ObjUpdate updObj, Repository repo)
        {
            if (updObj != null && repo != null)
            {
                switch (updObj.Object.ObjCase)
                {
                    case EAObject.ObjOneofCase.Attribute:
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
            return false;
        }

        /// <summary>
        /// Sets one named property on an existing EA object and saves it. The object is found by
        /// GUID according to ParentObjType, and the value is written by reflection through
        /// UpdateProperty. Update is called only when that write succeeded, so the result is false
        /// for an unhandled kind, a missing object, an unknown or read-only property, or a failed
        /// save.
        /// </summary>
        public static bool Update(this PropertyUpdate propUpd, Repository repo)
        {
            if (propUpd != null && repo != null)
            {
                switch (propUpd.ParentObjType)
                {
                    case ObjectType.otAttribute:
                    {
                        // A null lookup result is handled inside UpdateProperty, which returns
                        // false, so attribute.Update is never reached for a missing attribute; the
                        // other cases below rely on the same rule.
                        var attribute = repo.GetAttributeByGuid(propUpd.Guid);
                        if (UpdateProperty(attribute, propUpd.Property, propUpd.Value))
                        {
                            return attribute.Update();
                        }

                        break;
                    }
                    case ObjectType.otElement:
                    {
                        var element = repo.GetElementByGuid(propUpd.Guid);
                        if (UpdateProperty(element, propUpd.Property, propUpd.Value))
                        {
                            return element.Update();
                        }

                        break;
                    }
                    case ObjectType.otDiagram:
                    {
                        // The type pattern both casts the lookup result and skips the whole case
                        // when nothing is found.
                        if (repo.GetDiagramByGuid(propUpd.Guid) is EA.Diagram diagram)
                        {
                            if (UpdateProperty(diagram, propUpd.Property, propUpd.Value))
                            {
                                return diagram.Update();
                            }
                        }

                        break;
                    }
                    case ObjectType.otPackage:
                    {
                        var package = repo.GetPackageByGuid(propUpd.Guid);
                        if (UpdateProperty(package, propUpd.Property, propUpd.Value))
                        {
                            return package.Update();
                        }

                        break;
                    }
                    case ObjectType.otMethod:
                    {
                        var method = repo.GetMethodByGuid(propUpd.Guid);
                        if (UpdateProperty(method, propUpd.Property, propUpd.Value))
                        {
                            return method.Update();
                        }

                        break;
                    }
                    case ObjectType.otConnector:
                    {
                        var connector = repo.GetConnectorByGuid(propUpd.Guid);
                        if (UpdateProperty(connector, propUpd.Property, propUpd.Value))
                        {
                            return connector.Update();
                        }

                        break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a string into a public property chosen by name from the runtime type of obj. The
        /// value is passed unchanged, with no conversion, so only properties that accept a string
        /// can be set this way; reflection throws for other property types rather than this method
        /// returning false. Returns true as soon as the value is set, without saving, so callers
        /// must call the object's own Update afterwards, as Update(PropertyUpdate) does.
        /// </summary>
        public static bool UpdateProperty(this object obj, string propName, string value)
        {
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(propName))
                {
                    // GetProperty with only a name matches case-sensitively, so propName must
                    // match the property's exact casing, for example Notes and not notes.
                    var prop = obj.GetType().GetProperty(propName);
                    if (prop != null)
                    {
                        if (prop.CanWrite)
                        {
                            prop.SetValue(obj, value, null);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a connector between two existing elements, owned by the Connectors collection of
        /// the FromGuid element. If either element is not found by GUID, or AddNew does not yield a
        /// connector, an empty GuidItem is returned. Unlike the AddTo methods, the owning element
        /// itself is not saved afterwards.
        /// </summary>
        public static GuidItem Add(this AddConnector newItem, Repository repo)
        {
            if (newItem != null && repo != null)
            {
                EA.Element parentElement = repo.GetElementByGuid(newItem.FromGuid);
                EA.Element childElement = repo.GetElementByGuid(newItem.ToGuid);
                // Both ends must exist before AddNew runs; a missing end falls through to the
                // empty GuidItem with nothing created.
                if (parentElement != null)
                    if (childElement != null)
                    {
                        // AddNew receives the request's Name and its connector Type string; the
                        // pattern match guards every use of the result.
                        if (parentElement.Connectors.AddNew(newItem.Name, newItem.Type) is EA.Connector item)
                        {
                            // The FromGuid element becomes the client end and the ToGuid element
                            // the supplier end, so a request from A to B gives ClientID = A's
                            // ElementID and SupplierID = B's ElementID.
                            item.SupplierID = childElement.ElementID;
                            item.ClientID = parentElement.ElementID;
                            // The new connector is saved before its GuidItem is built.
                            item.Update();
                            // EAToGuidItem is called without callUpdate, so the connector is saved
                            // once here and not a second time.
                            return EAToGuidItem(item);
                        }
                    }
            }

            return new GuidItem();
        }

        /// <summary>
        /// Adds a new child under a parent found by ParentGuid, routed by ParentObjType to the
        /// matching AddTo method. A null lookup result is passed on unchanged, and each AddTo
        /// method returns an empty GuidItem for a null parent. Parent kinds not listed, such as a
        /// diagram, also give an empty GuidItem.
        /// </summary>
        public static GuidItem Add(this Add newItem, Repository repo)
        {
            if (newItem != null && repo != null)
            {
                switch (newItem.ParentObjType)
                {
                    case ObjectType.otAttribute:
                        return AddToAttribute(newItem, repo.GetAttributeByGuid(newItem.ParentGuid));
                    case ObjectType.otMethod:
                        return AddToMethod(newItem, repo.GetMethodByGuid(newItem.ParentGuid));
                    case ObjectType.otElement:
                        return AddToElement(newItem, repo.GetElementByGuid(newItem.ParentGuid));
                    case ObjectType.otPackage:
                        return AddToPackage(newItem, repo.GetPackageByGuid(newItem.ParentGuid));
                    case ObjectType.otConnector:
                        return AddToConnector(newItem, repo.GetConnectorByGuid(newItem.ParentGuid));
                }
            }

            return new GuidItem();
        }

        /// <summary>
        /// Creates a child of the kind named by NewObjType in the element's matching collection.
        /// Each Add&lt;T&gt; call here saves the new child itself. The element is then saved only
        /// when a child was produced, so an unsupported kind leaves ret empty and the element
        /// untouched.
        /// </summary>
        public static GuidItem AddToElement(Add newItem, EA.Element parent)
        {
            var ret = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case ObjectType.otConnector:
                        ret = parent.Connectors.Add<EA.Connector>(newItem);
                        break;
                    case ObjectType.otDiagram:
                        ret = parent.Diagrams.Add<EA.Diagram>(newItem);
                        break;
                    case ObjectType.otElement:
                        ret = parent.Elements.Add<EA.Element>(newItem);
                        break;
                    case ObjectType.otAttribute:
                        ret = parent.Attributes.Add<EA.Attribute>(newItem);
                        break;
                    case ObjectType.otMethod:
                        ret = parent.Methods.Add<EA.Method>(newItem);
                        break;
                    case ObjectType.otTaggedValue:
                        ret = parent.TaggedValues.Add<EA.TaggedValue>(newItem);
                        break;
                }

                if (!ret.IsEmpty)
                {
                    parent.Update();
                }
            }

            return ret;
        }

        /// <summary>
        /// Package counterpart of AddToElement, limited to diagrams, elements and nested packages.
        /// The package is saved only after a child was produced.
        /// </summary>
        public static GuidItem AddToPackage(Add newItem, EA.Package parent)
        {
            var ret = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case ObjectType.otDiagram:
                        ret = parent.Diagrams.Add<EA.Diagram>(newItem);
                        break;
                    case ObjectType.otElement:
                        ret = parent.Elements.Add<EA.Element>(newItem);
                        break;
                    case ObjectType.otPackage:
                        ret = parent.Packages.Add<EA.Package>(newItem);
                        break;
                    case ObjectType.otTaggedValue:
                        // Tagged values live on the package's element, so the request is forwarded
                        // to AddToElement. The direct return skips the package Update below, so
                        // only the element is saved; a package whose Element is null gets an empty
                        // GuidItem.
                        return AddToElement(newItem, parent.Element);
                }

                if (!ret.IsEmpty)
                {
                    parent.Update();
                }
            }

            return ret;
        }

        /// <summary>
        /// Creates a tagged value or a parameter on the method; any other kind leaves the result
        /// empty and the method unsaved.
        /// </summary>
        public static GuidItem AddToMethod(Add newItem, EA.Method parent)
        {
            var ret = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case ObjectType.otTaggedValue:
                        ret = parent.TaggedValues.Add<EA.TaggedValue>(newItem);
                        break;
                    case ObjectType.otParameter:
                        ret = parent.Parameters.Add<EA.Parameter>(newItem);
                        break;
                }

                if (!ret.IsEmpty)
                {
                    parent.Update();
                }
            }

            return ret;
        }

        /// <summary>
        /// Attributes accept only tagged values as new children; any other NewObjType returns an
        /// empty GuidItem without saving the attribute.
        /// </summary>
        public static GuidItem AddToAttribute(Add newItem, EA.Attribute parent)
        {
            var ret = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case ObjectType.otTaggedValue:
                        ret = parent.TaggedValues.Add<EA.TaggedValue>(newItem);
                        break;
                }

                if (!ret.IsEmpty)
                {
                    parent.Update();
                }
            }

            return ret;
        }

        /// <summary>
        /// Connectors follow the same rule: only tagged values are added, and the connector is
        /// saved only after one was produced.
        /// </summary>
        public static GuidItem AddToConnector(Add newItem, EA.Connector parent)
        {
            var ret = new GuidItem();
            if (newItem != null && parent != null)
            {
                switch (newItem.NewObjType)
                {
                    case ObjectType.otTaggedValue:
                        ret = parent.TaggedValues.Add<EA.TaggedValue>(newItem);
                        break;
                }

                if (!ret.IsEmpty)
                {
                    parent.Update();
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds an item to an EA collection and returns its identity. AddNew receives the request's
        /// Name and Type, and the result is cast to T, so an object of another type makes the cast
        /// throw. EAToGuidItem is called with callUpdate true, so it reads the GUID and then saves
        /// the new object. Only types recognised by EAToGuidItem are identified and saved; for any
        /// other T the result is an empty GuidItem. newItem must not be null, which the AddTo
        /// callers check.
        /// </summary>
        public static GuidItem Add<T>(this EA.Collection collection, Add newItem)
        {
            return ((T) collection.AddNew(newItem.Name, newItem.Type)).EAToGuidItem(true);
        }

        /// <summary>
        /// Finds the attribute by the request's GUID and hands it to the private overload. A result
        /// of false means the attribute was not found, nothing differed, or the save failed, and
        /// callers cannot tell these cases apart.
        /// </summary>
        public static bool Update(this Attribute item, Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                if (repo.GetAttributeByGuid(item.Guid) is EA.Attribute eaItem)
                {
                    return item.Update(eaItem, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Runs NeedsUpdate first, which already writes the tagged values when they differ, then
        /// copies every compared field from the request and saves. A change only in tagged values
        /// still makes NeedsUpdate true, so the attribute is then saved again with all its fields
        /// taken from the request.
        /// </summary>
        private static bool Update(this Attribute item, EA.Attribute eaItem, ItemOptions subItemOptions = null)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    if (item.NeedsUpdate(eaItem, subItemOptions))
                    {
                        eaItem.Alias = item.Alias;
                        eaItem.Name = item.Name;
                        eaItem.Notes = item.Notes;
                        eaItem.Visibility = item.Visibility;
                        eaItem.ClassifierID = item.ClassifierID;
                        eaItem.Stereotype = item.Stereotype;
                        eaItem.Default = item.Default;
                        eaItem.Type = item.Type;
                        eaItem.StereotypeEx = item.StereotypeEx;
                        return eaItem.Update();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks up the element by GUID and delegates to the private overload; a missing element
        /// gives false.
        /// </summary>
        public static bool Update(this Element item, Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                if (repo.GetElementByGuid(item.Guid) is EA.Element eaItem)
                {
                    return item.Update(eaItem, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the request's fields onto the element after NeedsUpdate found a difference.
        /// PackageID and ParentID are overwritten too, so a request must carry the element's
        /// current values for them unless it is meant to change them. A zero left in a partly
        /// filled request is written as zero.
        /// </summary>
        private static bool Update(this Element item, EA.Element eaItem, ItemOptions subItemOptions = null)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    if (item.NeedsUpdate(eaItem, subItemOptions))
                    {
                        eaItem.Alias = item.Alias;
                        eaItem.Status = item.Status;
                        eaItem.ClassifierID = item.ClassifierID;
                        eaItem.ParentID = item.ParentID;
                        eaItem.Stereotype = item.Stereotype;
                        eaItem.StereotypeEx = item.StereotypeEx;
                        eaItem.PackageID = item.PackageID;
                        eaItem.Type = item.Type;
                        eaItem.Name = item.Name;
                        eaItem.Notes = item.Notes;
                        eaItem.Subtype = item.Subtype;
                        eaItem.MetaType = item.MetaType;
                        return eaItem.Update();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks up the diagram by GUID; the type pattern also rejects a null result.
        /// </summary>
        public static bool Update(this Diagram item, Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                if (repo.GetDiagramByGuid(item.Guid) is EA.Diagram eaItem)
                {
                    return item.Update(eaItem, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Diagrams carry no tagged values here, so NeedsUpdate is a plain field comparison and
        /// subItemOptions has no effect. PackageID and ParentID are overwritten from the request
        /// like the other fields.
        /// </summary>
        private static bool Update(this Diagram item, EA.Diagram eaItem, ItemOptions subItemOptions = null)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    if (item.NeedsUpdate(eaItem, subItemOptions))
                    {
                        eaItem.Name = item.Name;
                        eaItem.Notes = item.Notes;
                        eaItem.MetaType = item.MetaType;
                        eaItem.StereotypeEx = item.StereotypeEx;
                        eaItem.Stereotype = item.Stereotype;
                        eaItem.PackageID = item.PackageID;
                        eaItem.ParentID = item.ParentID;
                        return eaItem.Update();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks up the package by GUID and delegates to the private overload.
        /// </summary>
        public static bool Update(this Package item, Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                if (repo.GetPackageByGuid(item.Guid) is EA.Package eaItem)
                {
                    return item.Update(eaItem, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Only Name and ParentID are compared and written, so a change to any other package field
        /// in the request is ignored and gives false.
        /// </summary>
        private static bool Update(this Package item, EA.Package eaItem, ItemOptions subItemOptions = null)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    if (item.NeedsUpdate(eaItem, subItemOptions))
                    {
                        eaItem.Name = item.Name;
                        eaItem.ParentID = item.ParentID;
                        return eaItem.Update();
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Looks up the method by GUID and delegates to the private overload.
        /// </summary>
        public static bool Update(this Method item, Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                if (repo.GetMethodByGuid(item.Guid) is EA.Method eaItem)
                {
                    return item.Update(eaItem, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// NeedsUpdate syncs both the method's tagged values and its parameters before this
        /// overload writes the method's own fields and saves it.
        /// </summary>
        private static bool Update(this Method item, EA.Method eaItem, ItemOptions subItemOptions = null)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    if (item.NeedsUpdate(eaItem, subItemOptions))
                    {
                        eaItem.Alias = item.Alias;
                        eaItem.Notes = item.Notes;
                        eaItem.Name = item.Name;
                        eaItem.Behavior = item.Behavior;
                        eaItem.Code = item.Code;
                        eaItem.ClassifierID = item.ClassifierID;
                        eaItem.ReturnType = item.ReturnType;
                        eaItem.Stereotype = item.Stereotype;
                        eaItem.StereotypeEx = item.StereotypeEx;
                        eaItem.Visibility = item.Visibility;
                        return eaItem.Update();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks up the connector by GUID and delegates to the private overload.
        /// </summary>
        public static bool Update(this Connector item, Repository repo, ItemOptions subItemOptions = null)
        {
            if (item != null && repo != null)
            {
                if (repo.GetConnectorByGuid(item.Guid) is EA.Connector eaItem)
                {
                    return item.Update(eaItem, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the request onto the connector, including SupplierID and ClientID, so a request
        /// must carry both ends. An end left at zero in the request replaces the stored end.
        /// </summary>
        private static bool Update(this Connector item, EA.Connector eaItem, ItemOptions subItemOptions = null)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    if (item.NeedsUpdate(eaItem, subItemOptions))
                    {
                        eaItem.Alias = item.Alias;
                        eaItem.Name = item.Name;
                        eaItem.MetaType = item.MetaType;
                        eaItem.Notes = item.Notes;
                        eaItem.SequenceNo = item.SequenceNo;
                        eaItem.Stereotype = item.Stereotype;
                        eaItem.StereotypeEx = item.StereotypeEx;
                        eaItem.Subtype = item.Subtype;
                        eaItem.SupplierID = item.SupplierID;
                        eaItem.ClientID = item.ClientID;
                        eaItem.DiagramID = item.DiagramID;
                        eaItem.Type = item.Type;
                        return eaItem.Update();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether the attribute's own fields differ from the request and, as a side
        /// effect, syncs its tagged values. The tag sync runs first and is held in hasChanges
        /// because the comparison below short-circuits; at the end of the chain it would be skipped
        /// whenever an earlier field differed. String fields use the string != operator, which is
        /// ordinal and case-sensitive, so a null in the request differs from an empty string in EA,
        /// and Name differs from name.
        /// </summary>
        public static bool NeedsUpdate(this Attribute item, EA.Attribute eaItem, ItemOptions subItemOptions)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    var hasChanges = eaItem.Update(item.TaggedValues, subItemOptions);
                    return eaItem.Alias != item.Alias ||
                           eaItem.ClassifierID != item.ClassifierID ||
                           eaItem.Default != item.Default ||
                           eaItem.Name != item.Name ||
                           eaItem.Notes != item.Notes ||
                           eaItem.Stereotype != item.Stereotype ||
                           eaItem.StereotypeEx != item.StereotypeEx ||
                           eaItem.Type != item.Type ||
                           eaItem.Visibility != item.Visibility ||
                           hasChanges;
                }
            }

            return false;
        }

        /// <summary>
        /// Element form of the same check: tagged values are synced first, then twelve fields are
        /// compared. ParentID and PackageID differences count, so a request that moves the element
        /// is detected here.
        /// </summary>
        public static bool NeedsUpdate(this Element item, EA.Element eaItem, ItemOptions subItemOptions)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    var hasChanges = eaItem.Update(item.TaggedValues, subItemOptions);
                    return eaItem.Alias != item.Alias ||
                           eaItem.ClassifierID != item.ClassifierID ||
                           eaItem.Name != item.Name ||
                           eaItem.Notes != item.Notes ||
                           eaItem.MetaType != item.MetaType ||
                           eaItem.ParentID != item.ParentID ||
                           eaItem.PackageID != item.PackageID ||
                           eaItem.Status != item.Status ||
                           eaItem.Stereotype != item.Stereotype ||
                           eaItem.StereotypeEx != item.StereotypeEx ||
                           eaItem.Subtype != item.Subtype ||
                           eaItem.Type != item.Type ||
                           hasChanges;
                }
            }

            return false;
        }

        /// <summary>
        /// Plain comparison of seven diagram fields; subItemOptions is not used.
        /// </summary>
        public static bool NeedsUpdate(this Diagram item, EA.Diagram eaItem, ItemOptions subItemOptions)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Name != item.Name ||
                           eaItem.Notes != item.Notes ||
                           eaItem.MetaType != item.MetaType ||
                           eaItem.Stereotype != item.Stereotype ||
                           eaItem.ParentID != item.ParentID ||
                           eaItem.PackageID != item.PackageID ||
                           eaItem.StereotypeEx != item.StereotypeEx;
                }
            }

            return false;
        }

        /// <summary>
        /// Only Name and ParentID are compared, and subItemOptions is not used.
        /// </summary>
        public static bool NeedsUpdate(this Package item, EA.Package eaItem, ItemOptions subItemOptions)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Name != item.Name ||
                           eaItem.ParentID != item.ParentID;
                }
            }

            return false;
        }

        public static bool NeedsUpdate(this Method item, EA.Method eaItem, ItemOptions subItemOptions)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    // Both syncs run before the comparison, so tags and parameters are written
                    // even when a plain field already differs. Each result is kept in its own
                    // variable so that the || chain cannot skip either sync.
                    var tagsUpdate = eaItem.Update(item.TaggedValues, subItemOptions);
                    var paramUpdate = eaItem.Update(item.Parameters, subItemOptions);

                    return eaItem.Alias != item.Alias ||
                           eaItem.Behavior != item.Behavior ||
                           eaItem.Code != item.Code ||
                           eaItem.ClassifierID != item.ClassifierID ||
                           eaItem.Name != item.Name ||
                           eaItem.Notes != item.Notes ||
                           eaItem.ReturnType != item.ReturnType ||
                           eaItem.Stereotype != item.Stereotype ||
                           eaItem.StereotypeEx != item.StereotypeEx ||
                           eaItem.Visibility != item.Visibility ||
                           paramUpdate ||
                           tagsUpdate;
                }
            }

            return false;
        }

        /// <summary>
        /// Connector check: the connector tags are synced first, then the connector's fields are
        /// compared, including both ends and DiagramID.
        /// </summary>
        public static bool NeedsUpdate(this Connector item, EA.Connector eaItem, ItemOptions subItemOptions)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    var hasChanges = eaItem.Update(item.TaggedValues, subItemOptions);
                    return eaItem.Alias != item.Alias ||
                           eaItem.DiagramID != item.DiagramID ||
                           eaItem.ClientID != item.ClientID ||
                           eaItem.MetaType != item.MetaType ||
                           eaItem.Name != item.Name ||
                           eaItem.Notes != item.Notes ||
                           eaItem.SequenceNo != item.SequenceNo ||
                           eaItem.Stereotype != item.Stereotype ||
                           eaItem.StereotypeEx != item.StereotypeEx ||
                           eaItem.Subtype != item.Subtype ||
                           eaItem.SupplierID != item.SupplierID ||
                           eaItem.Type != item.Type ||
                           hasChanges;
                }
            }

            return false;
        }

        /// <summary>
        /// Attribute tag comparison used by the generic collection Update. A null on either side
        /// yields false, which the generic Update treats as nothing to write; this is how an
        /// unmatched incoming tag is skipped when adding is off.
        /// </summary>
        public static bool NeedsUpdate(EA.AttributeTag eaItem, TaggedValue item)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Name != item.Name ||
                           eaItem.Value != item.Value ||
                           eaItem.Notes != item.Notes;
                }
            }

            return false;
        }

        /// <summary>
        /// Method tag form of the same three-field comparison, with the same null handling.
        /// </summary>
        public static bool NeedsUpdate(EA.MethodTag eaItem, TaggedValue item)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Name != item.Name ||
                           eaItem.Value != item.Value ||
                           eaItem.Notes != item.Notes;
                }
            }

            return false;
        }

        /// <summary>
        /// Connector tag form of the same three-field comparison, with the same null handling.
        /// </summary>
        public static bool NeedsUpdate(EA.ConnectorTag eaItem, TaggedValue item)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Name != item.Name ||
                           eaItem.Value != item.Value ||
                           eaItem.Notes != item.Notes;
                }
            }

            return false;
        }

        /// <summary>
        /// Element tags compare the same three fields, Name, Value and Notes, and give false when
        /// either side is null.
        /// </summary>
        public static bool NeedsUpdate(EA.TaggedValue eaItem, TaggedValue item)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Name != item.Name ||
                           eaItem.Value != item.Value ||
                           eaItem.Notes != item.Notes;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the ten parameter fields that the parameter update lambda writes. A null on
        /// either side gives false, as for tags.
        /// </summary>
        public static bool NeedsUpdate(EA.Parameter eaItem, Parameter item)
        {
            if (item != null)
            {
                if (eaItem != null)
                {
                    return eaItem.Alias != item.Alias ||
                           eaItem.ClassifierID != item.ClassifierID ||
                           eaItem.Default != item.Default ||
                           eaItem.IsConst != item.IsConst ||
                           eaItem.Kind != item.Kind ||
                           eaItem.Name != item.Name ||
                           eaItem.Notes != item.Notes ||
                           eaItem.Stereotype != item.Stereotype ||
                           eaItem.StereotypeEx != item.StereotypeEx ||
                           eaItem.Type != item.Type;
                }
            }

            return false;
        }

        #region Extensions

        /// <summary>
        /// Syncs an EA collection with incoming items through four delegates. addNew creates an EA
        /// item for an incoming one, compare decides whether an EA item matches an incoming one,
        /// needsUpdate decides whether a matched pair differs, and update writes and saves. With
        /// subItemOptions null nothing is removed or added, and only matched, differing items are
        /// written. Returns true when anything was deleted or when any update call reported
        /// success.
        /// </summary>
        public static bool Update<T, U>(this EA.Collection collection, IEnumerable<U> tags,
            Func<EA.Collection, U, T> addNew, Func<T, U, bool> compare, Func<T, U, bool> needsUpdate,
            Func<T, U, bool> update, ItemOptions subItemOptions)
        {
            if (collection == null || tags == null)
            {
                return false;
            }

            var ret = false;
            if (subItemOptions != null)
            {
                if (subItemOptions.RemoveMissing)
                {
                    // With RemoveMissing, each EA item that no incoming item matches is collected
                    // along with its position. The list is ordered by descending position so that
                    // each Delete leaves the positions still to be deleted unchanged. For example,
                    // with items at 0, 1 and 2 where only 1 is matched, 2 is deleted before 0.
                    var fieldPositions = collection.OfType<T>()
                        .Select((item, index) => new {item, Id = index})
                        .Where(entry => !tags.Any(tag => compare(entry.item, tag)))
                        .OrderByDescending(entry => entry.Id)
                        .ToList();

                    foreach (var pos in fieldPositions)
                    {
                        // The position from the enumeration is narrowed to short for Delete.
                        collection.Delete((short) pos.Id);
                        ret = true;
                    }
                }
            }

            foreach (var tag in tags)
            {
                var add = false;
                // The first matching EA item is taken. Two incoming tags without a GUID and with
                // the same name therefore both match the same EA tag, and the values of the later
                // one end up stored.
                var newObj = collection.OfType<T>().FirstOrDefault(i => compare(i, tag));
                if (newObj == null)
                {
                    // An unmatched incoming item is created only when AddNew is set; otherwise
                    // newObj stays null.
                    if (subItemOptions != null)
                        if (subItemOptions.AddNew)
                        {
                            add = true;
                            newObj = addNew(collection, tag);
                        }
                }

                // A freshly added item skips needsUpdate and is always written. For an unmatched
                // item that was not added, needsUpdate receives null, and the NeedsUpdate
                // overloads here return false for that, so the loop moves on without calling
                // update.
                if (!add)
                {
                    if (!needsUpdate(newObj, tag))
                    {
                        continue;
                    }
                }

                // The |= keeps the result true once any write succeeded, so a later failed write
                // does not reset an earlier success.
                ret |= update(newObj, tag);
            }

            return ret;
        }

        /// <summary>
        /// Syncs attribute tags through the generic collection Update. Incoming tags are matched by
        /// TagGUID when they carry a GUID, otherwise by name. A new tag is added with an empty
        /// type, and its TagGUID and TagID are written back into the incoming contract tag before
        /// it is saved, so the caller's object is changed as well.
        /// </summary>
        public static bool Update(this EA.Attribute eaItem, IEnumerable<TaggedValue> tags,
            ItemOptions subItemOptions)
        {
            if (eaItem != null)
            {
                if (tags != null)
                {
                    return eaItem.TaggedValues.Update<EA.AttributeTag, TaggedValue>(tags,
                        (items, tag) =>
                        {
                            var newTag = items.AddNew(tag.Name, string.Empty) as EA.AttributeTag;
                            tag.Guid = newTag.TagGUID;
                            tag.Id = newTag.TagID;
                            return newTag;
                        },
                        (eaTag, tag) => !string.IsNullOrEmpty(tag.Guid) ? eaTag.TagGUID == tag.Guid : eaTag.Name == tag.Name,
                        NeedsUpdate,
                        (eaTag, tag) =>
                        {
                            eaTag.Name = tag.Name;
                            eaTag.Notes = tag.Notes;
                            eaTag.Value = tag.Value;
                            return eaTag.Update();
                        }, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Connector tag version of the same sync, with the same GUID-or-name matching and the same
        /// write-back of the new tag's ids into the request.
        /// </summary>
        public static bool Update(this EA.Connector eaItem, IEnumerable<TaggedValue> tags,
            ItemOptions subItemOptions)
        {
            if (eaItem != null)
            {
                if (tags != null)
                {
                    return eaItem.TaggedValues.Update<EA.ConnectorTag, TaggedValue>(tags,
                        (items, tag) =>
                        {
                            var newTag = items.AddNew(tag.Name, string.Empty) as EA.ConnectorTag;
                            tag.Guid = newTag.TagGUID;
                            tag.Id = newTag.TagID;
                            return newTag;
                        },
                        (eaTag, tag) => !string.IsNullOrEmpty(tag.Guid) ? eaTag.TagGUID == tag.Guid : eaTag.Name == tag.Name,
                        NeedsUpdate,
                        (eaTag, tag) =>
                        {
                            eaTag.Name = tag.Name;
                            eaTag.Notes = tag.Notes;
                            eaTag.Value = tag.Value;
                            return eaTag.Update();
                        }, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Method tag version of the same sync, with the same matching and write-back.
        /// </summary>
        public static bool Update(this EA.Method eaItem, IEnumerable<TaggedValue> tags,
            ItemOptions subItemOptions)
        {
            if (eaItem != null)
            {
                if (tags != null)
                {
                    return eaItem.TaggedValues.Update<EA.MethodTag, TaggedValue>(tags,
                        (items, tag) =>
                        {
                            var newTag = items.AddNew(tag.Name, string.Empty) as EA.MethodTag;
                            tag.Guid = newTag.TagGUID;
                            tag.Id = newTag.TagID;
                            return newTag;
                        },
                        (eaTag, tag) => !string.IsNullOrEmpty(tag.Guid) ? eaTag.TagGUID == tag.Guid : eaTag.Name == tag.Name,
                        NeedsUpdate,
                        (eaTag, tag) =>
                        {
                            eaTag.Name = tag.Name;
                            eaTag.Notes = tag.Notes;
                            eaTag.Value = tag.Value;
                            return eaTag.Update();
                        }, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Element tag version of the sync; element tags use PropertyGUID and PropertyID instead of
        /// TagGUID and TagID for both matching and write-back.
        /// </summary>
        public static bool Update(this EA.Element eaItem, IEnumerable<TaggedValue> tags,
            ItemOptions subItemOptions)
        {
            if (eaItem != null)
            {
                if (tags != null)
                {
                    return eaItem.TaggedValues.Update<EA.TaggedValue, TaggedValue>(tags,
                        (items, tag) =>
                        {
                            var newTag = items.AddNew(tag.Name, string.Empty) as EA.TaggedValue;
                            tag.Guid = newTag.PropertyGUID;
                            tag.Id = newTag.PropertyID;
                            return newTag;
                        },
                        (eaTag, tag) => !string.IsNullOrEmpty(tag.Guid) ? eaTag.PropertyGUID == tag.Guid : eaTag.Name == tag.Name,
                        NeedsUpdate,
                        (eaTag, tag) =>
                        {
                            eaTag.Name = tag.Name;
                            eaTag.Notes = tag.Notes;
                            eaTag.Value = tag.Value;
                            return eaTag.Update();
                        }, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Syncs method parameters. Matching is by ParameterGUID alone, with no name fallback, so
        /// an incoming parameter whose GUID matches no existing one is treated as unmatched:
        /// created when AddNew is set, otherwise skipped. With RemoveMissing, existing parameters
        /// that no incoming GUID matches are deleted. Unlike the tag versions, addNew does not
        /// write the new parameter's GUID back into the request.
        /// </summary>
        public static bool Update(this EA.Method eaItem, IEnumerable<Parameter> param,
            ItemOptions subItemOptions)
        {
            if (eaItem != null)
            {
                if (param != null)
                {
                    return eaItem.Parameters.Update<EA.Parameter, Parameter>(param,
                        (items, p) => items.AddNew(p.Name, string.Empty) as EA.Parameter,
                        (eaParam, p) => eaParam.ParameterGUID == p.Guid,
                        NeedsUpdate,
                        (eaParam, p) =>
                        {
                            eaParam.Alias = p.Alias;
                            eaParam.ClassifierID = p.ClassifierID;
                            eaParam.Name = p.Name;
                            eaParam.Notes = p.Notes;
                            eaParam.Type = p.Type;
                            eaParam.Kind = p.Kind;
                            eaParam.StereotypeEx = p.StereotypeEx;
                            eaParam.IsConst = p.IsConst;
                            eaParam.Default = p.Default;
                            eaParam.Stereotype = p.Stereotype;
                            return eaParam.Update();
                        }, subItemOptions);
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a TypedObject with the GUID, numeric id and object kind for the EA types listed;
        /// any other object, or null, gives an empty TypedObject. With callUpdate true, the
        /// object's own Update is called after the fields are read, and its result is ignored.
        /// </summary>
        public static TypedObject ToTypedObject(this object obj, bool callUpdate = false)
        {
            var objRet = new TypedObject();
            Func<bool> updateDelegate = null;

            if (obj != null)
            {
                // Each case binds the object's Update method as a delegate so that one optional
                // save below serves every kind.
                switch (obj)
                {
                    case EA.Attribute attribute:
                        objRet.Guid = attribute.AttributeGUID;
                        objRet.ObjType = attribute.ObjectType.ToPipe();
                        objRet.Id = attribute.AttributeID;
                        updateDelegate = attribute.Update;
                        break;
                    case EA.Connector connector:
                        objRet.Guid = connector.ConnectorGUID;
                        objRet.ObjType = connector.ObjectType.ToPipe();
                        objRet.Id = connector.ConnectorID;
                        updateDelegate = connector.Update;
                        break;
                    case EA.Diagram diagram:
                        objRet.Guid = diagram.DiagramGUID;
                        objRet.Id = diagram.DiagramID;
                        objRet.ObjType = diagram.ObjectType.ToPipe();
                        updateDelegate = diagram.Update;
                        break;
                    case EA.Element element:
                        objRet.Guid = element.ElementGUID;
                        objRet.Id = element.ElementID;
                        objRet.ObjType = element.ObjectType.ToPipe();
                        updateDelegate = element.Update;
                        break;
                    case EA.Method method:
                        objRet.Guid = method.MethodGUID;
                        objRet.Id = method.MethodID;
                        objRet.ObjType = method.ObjectType.ToPipe();
                        updateDelegate = method.Update;
                        break;
                    case EA.Package package:
                        objRet.Guid = package.PackageGUID;
                        objRet.Id = package.PackageID;
                        objRet.ObjType = package.ObjectType.ToPipe();
                        updateDelegate = package.Update;
                        break;
                    case EA.TaggedValue taggedValue:
                        objRet.Guid = taggedValue.PropertyGUID;
                        objRet.Id = taggedValue.PropertyID;
                        objRet.ObjType = taggedValue.ObjectType.ToPipe();
                        updateDelegate = taggedValue.Update;
                        break;
                    case EA.AttributeTag tag:
                        objRet.Guid = tag.TagGUID;
                        objRet.Id = tag.TagID;
                        objRet.ObjType = tag.ObjectType.ToPipe();
                        updateDelegate = tag.Update;
                        break;
                    case EA.MethodTag tag:
                        objRet.Guid = tag.TagGUID;
                        objRet.Id = tag.TagID;
                        objRet.ObjType = tag.ObjectType.ToPipe();
                        updateDelegate = tag.Update;
                        break;
                    case EA.ConnectorTag tag:
                        objRet.Guid = tag.TagGUID;
                        objRet.Id = tag.TagID;
                        objRet.ObjType = tag.ObjectType.ToPipe();
                        updateDelegate = tag.Update;
                        break;
                }

                // callUpdate defaults to false, so a plain conversion does not write to the
                // repository.
                if (updateDelegate != null && callUpdate)
                {
                    updateDelegate();
                }
            }

            return objRet;
        }

        /// <summary>
        /// Converts by numeric value, so each EA.ObjectType member maps to the contract member with
        /// the same number; the two enums must keep matching values.
        /// </summary>
        public static ObjectType ToPipe(this EA.ObjectType objectType) => (ObjectType) objectType;

        /// <summary>
        /// Converts an element tag to a contract tag. Id here is taken from ElementID rather than
        /// PropertyID, so it differs from the id that ToTypedObject reports for the same tag. A
        /// null tag gives an empty TaggedValue.
        /// </summary>
        public static TaggedValue ToPipe(this EA.TaggedValue tag)
        {
            if (tag != null)
            {
                return new TaggedValue
                {
                    Id = tag.ElementID,
                    Guid = tag.PropertyGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = ObjectType.otTaggedValue
                };
            }

            return new TaggedValue();
        }

        /// <summary>
        /// Converts a method tag to a contract tag marked otMethodTag; a null tag gives an empty
        /// TaggedValue.
        /// </summary>
        public static TaggedValue ToPipe(this EA.MethodTag tag)
        {
            if (tag != null)
            {
                return new TaggedValue
                {
                    Id = tag.TagID,
                    Guid = tag.TagGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = ObjectType.otMethodTag
                };
            }

            return new TaggedValue();
        }

        /// <summary>
        /// Converts an attribute tag to a contract tag marked otAttributeTag; a null tag gives an
        /// empty TaggedValue.
        /// </summary>
        public static TaggedValue ToPipe(this EA.AttributeTag tag)
        {
            if (tag != null)
            {
                return new TaggedValue
                {
                    Id = tag.TagID,
                    Guid = tag.TagGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = ObjectType.otAttributeTag
                };
            }

            return new TaggedValue();
        }

        /// <summary>
        /// Converts a connector tag to a contract tag marked otConnectorTag; a null tag gives an
        /// empty TaggedValue.
        /// </summary>
        public static TaggedValue ToPipe(this EA.ConnectorTag tag)
        {
            if (tag != null)
            {
                return new TaggedValue
                {
                    Id = tag.TagID,
                    Guid = tag.TagGUID,
                    FQName = tag.FQName,
                    Name = tag.Name,
                    Notes = tag.Notes,
                    Value = tag.Value,
                    ObjType = ObjectType.otConnectorTag
                };
            }

            return new TaggedValue();
        }

        /// <summary>
        /// Parameter tags expose their name as Tag, and no Id or Notes are set, so the result holds
        /// only the GUID, FQName, name, value and kind.
        /// </summary>
        public static TaggedValue ToPipe(this EA.ParamTag tag)
        {
            if (tag != null)
            {
                return new TaggedValue
                {
                    Guid = tag.PropertyGUID,
                    FQName = tag.FQName,
                    Name = tag.Tag,
                    Value = tag.Value,
                    ObjType = ObjectType.otParamTag
                };
            }

            return new TaggedValue();
        }

        /// <summary>
        /// Copies a parameter together with its tagged values; a null parameter gives an empty
        /// Parameter.
        /// </summary>
        public static Parameter ToPipe(this EA.Parameter param)
        {
            if (param != null)
            {
                var ret = new Parameter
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
                    Type = param.Type,
                };

                // Only ParamTag entries are converted; OfType skips anything else in the
                // collection.
                ret.AddTaggedValues(param.TaggedValues.OfType<EA.ParamTag>().Select(p => p.ToPipe()));
                return ret;
            }

            return new Parameter();
        }

        /// <summary>
        /// Copies a package with its creation and modification times. The times are converted to
        /// UTC and formatted with DateTime.ToString, which uses the current culture, so a receiver
        /// parsing them must expect that format. Child elements, packages and diagrams are listed
        /// by GUID only when options asks for collections, and a null options gives none.
        /// </summary>
        public static Package ToPipe(this EA.Package item, AnswerOptions options)
        {
            if (item != null)
            {
                var item_p = new Package();
                item_p.Guid = item.PackageGUID;
                item_p.Id = item.PackageID;
                item_p.Name = item.Name;
                item_p.ObjType = item.ObjectType.ToPipe();
                item_p.ParentID = item.ParentID;
                // A package with ParentID 0 gets no Element entry. For any other package, its
                // element is turned into a GuidItem without being saved.
                if (item_p.ParentID != 0)
                {
                    item_p.Element = item.Element.EAToGuidItem();
                }

                item_p.IsModel = item.IsModel;
                item_p.UTCModified = item.Modified.ToUniversalTime().ToString();
                item_p.UTCCreated = item.Created.ToUniversalTime().ToString();
                if (options != null)
                {
                    if (options.IncludeCollections)
                    {
                        item_p.Elements = item.Elements.OfType<EA.Element>().GetGuidCollection(e => e.ElementGUID, e => e.ObjectType.ToPipe());
                        item_p.Packages = item.Packages.OfType<EA.Package>().GetGuidCollection(p => p.PackageGUID, p => p.ObjectType.ToPipe());
                        item_p.Diagrams = item.Diagrams.OfType<EA.Diagram>().GetGuidCollection(d => d.DiagramGUID, d => d.ObjectType.ToPipe());
                    }
                }

                return item_p;
            }

            return new Package();
        }

        /// <summary>
        /// Copies a diagram. With IncludeCollections, the links and objects on it are listed as
        /// numeric connector and element ids, not as GUIDs.
        /// </summary>
        public static Diagram ToPipe(this EA.Diagram item, AnswerOptions options)
        {
            if (item != null)
            {
                var diagram = new Diagram();
                diagram.Guid = item.DiagramGUID;
                diagram.Id = item.DiagramID;
                diagram.MetaType = item.MetaType;
                diagram.Name = item.Name;
                diagram.Notes = item.Notes;
                diagram.PackageID = item.PackageID;
                diagram.ObjType = item.ObjectType.ToPipe();
                diagram.ParentID = item.ParentID;
                diagram.Stereotype = item.Stereotype;
                diagram.StereotypeEx = item.StereotypeEx;
                diagram.Type = item.Type;
                diagram.UTCCreatedDate = item.CreatedDate.ToUniversalTime().ToString();
                diagram.UTCModifiedDate = item.ModifiedDate.ToUniversalTime().ToString();
                if (options != null)
                {
                    if (options.IncludeCollections)
                    {
                        diagram.DiagramLinks = item.DiagramLinks.OfType<EA.DiagramLink>().Select(p => p.ConnectorID)
                            .ToList();
                        diagram.DiagramObjects = item.DiagramObjects.OfType<EA.DiagramObject>().Select(p => p.ElementID)
                            .ToList();
                    }
                }

                return diagram;
            }

            return new Diagram();
        }

        /// <summary>
        /// Copies an element. Its tagged values are always included, while child elements,
        /// attributes, connectors, diagrams and methods are listed by GUID only when
        /// IncludeCollections is set.
        /// </summary>
        public static Element ToPipe(this EA.Element item, AnswerOptions options)
        {
            if (item != null)
            {
                var item_p = new Element();
                item_p.Guid = item.ElementGUID;
                item_p.Id = item.ElementID;
                item_p.StereotypeEx = item.StereotypeEx;
                item_p.Name = item.Name;
                item_p.MetaType = item.MetaType;
                item_p.Status = item.Status;
                item_p.PackageID = item.PackageID;
                item_p.Alias = item.Alias;
                item_p.Locked = item.Locked;
                item_p.Stereotype = item.Stereotype;
                item_p.ParentID = item.ParentID;
                item_p.Subtype = item.Subtype;
                item_p.ObjType = item.ObjectType.ToPipe();
                item_p.ClassifierID = item.ClassifierID;
                item_p.Notes = item.Notes;

                item_p.AddTaggedValues(item.TaggedValues.OfType<EA.TaggedValue>()
                    .Select(p => p.ToPipe()));

                item_p.UTCModified = item.Modified.ToUniversalTime().ToString();
                item_p.Type = item.Type;
                item_p.UTCCreated = item.Created.ToUniversalTime().ToString();
                item_p.IsComposite = item.IsComposite;
                // CompositeDiagram is read as an EA.Diagram; when it is null or of another type,
                // the GUID is set to string.Empty.
                item_p.CompositeDiagram = (item.CompositeDiagram as EA.Diagram)?.DiagramGUID ?? string.Empty;
                if (options != null)
                {
                    if (options.IncludeCollections)
                    {
                        item_p.Elements = item.Elements.OfType<EA.Element>().GetGuidCollection(e => e.ElementGUID, e => e.ObjectType.ToPipe());
                        item_p.Attributes = item.Attributes.OfType<EA.Attribute>()
                            .GetGuidCollection(t => t.AttributeGUID, t => t.ObjectType.ToPipe());
                        item_p.Connectors =
                            item.Connectors.OfType<EA.Connector>().GetGuidCollection(t => t.ConnectorGUID, t => t.ObjectType.ToPipe());
                        item_p.Diagrams = item.Diagrams.OfType<EA.Diagram>().GetGuidCollection(d => d.DiagramGUID, d => d.ObjectType.ToPipe());
                        item_p.Methods = item.Methods.OfType<EA.Method>().GetGuidCollection(m => m.MethodGUID, m => m.ObjectType.ToPipe());
                    }
                }

                return item_p;
            }

            return new Element();
        }

        /// <summary>
        /// Copies a connector with both end ids and its connector tags; it takes no options because
        /// it lists no child collections.
        /// </summary>
        public static Connector ToPipe(this EA.Connector item)
        {
            if (item != null)
            {
                var conn = new Connector
                {
                    Guid = item.ConnectorGUID,
                    Id = item.ConnectorID,
                    Alias = item.Alias,
                    Name = item.Name,
                    MetaType = item.MetaType,
                    Notes = item.Notes,
                    Stereotype = item.Stereotype,
                    StereotypeEx = item.StereotypeEx,
                    Subtype = item.Subtype,
                    ObjType = item.ObjectType.ToPipe(),
                    Type = item.Type,
                    ClientID = item.ClientID,
                    SupplierID = item.SupplierID,
                    DiagramID = item.DiagramID,
                    SequenceNo = item.SequenceNo
                };

                conn.AddTaggedValues(item.TaggedValues.OfType<EA.ConnectorTag>().Select(c => c.ToPipe()));
                return conn;
            }

            return new Connector();
        }

        /// <summary>
        /// Copies an attribute together with its attribute tags; a null attribute gives an empty
        /// Attribute.
        /// </summary>
        public static Attribute ToPipe(this EA.Attribute item)
        {
            if (item != null)
            {
                var attr = new Attribute();
                attr.Id = item.AttributeID;
                attr.ObjType = item.ObjectType.ToPipe();
                attr.Guid = item.AttributeGUID;
                attr.ParentID = item.ParentID;
                attr.Stereotype = item.Stereotype;
                attr.StereotypeEx = item.StereotypeEx;
                attr.Default = item.Default;
                attr.Type = item.Type;
                attr.Notes = item.Notes;
                attr.Alias = item.Alias;
                attr.Name = item.Name;
                attr.ClassifierID = item.ClassifierID;
                attr.AddTaggedValues(item.TaggedValues.OfType<EA.AttributeTag>().Select(c => c.ToPipe()));
                attr.Visibility = item.Visibility;
                return attr;
            }

            return new Attribute();
        }

        /// <summary>
        /// Copies a method with each parameter converted in full, each carrying its own tagged
        /// values, plus the method's own tags.
        /// </summary>
        public static Method ToPipe(this EA.Method item)
        {
            if (item != null)
            {
                var meth = new Method();
                meth.Alias = item.Alias;
                meth.Id = item.MethodID;
                meth.Notes = item.Notes;
                meth.Name = item.Name;
                meth.Code = item.Code;
                meth.ObjType = item.ObjectType.ToPipe();
                meth.ClassifierID = item.ClassifierID;
                meth.Behavior = item.Behavior;
                meth.Guid = item.MethodGUID;
                meth.Parameters = item.Parameters.OfType<EA.Parameter>().Select(p => p.ToPipe()).ToList();
                meth.ReturnType = item.ReturnType;
                meth.ParentID = item.ParentID;
                meth.Stereotype = item.Stereotype;
                meth.StereotypeEx = item.StereotypeEx;
                meth.AddTaggedValues(item.TaggedValues.OfType<EA.MethodTag>().Select(c => c.ToPipe()));
                meth.Visibility = item.Visibility;
                return meth;
            }

            return new Method();
        }

        #endregion

        /// <summary>
        /// Builds a GuidItem with the GUID and object kind for the listed EA types, without the
        /// numeric id. Any other object, or null, gives an empty GuidItem, which the AddTo callers
        /// read as failure. With callUpdate true, the object is saved after its GUID is read, and
        /// the result of that save is ignored; Add&lt;T&gt; relies on this to save newly created
        /// items.
        /// </summary>
        public static GuidItem EAToGuidItem(this object obj, bool callUpdate = false)
        {
            var objRet = new GuidItem();
            Func<bool> updateDelegate = null;

            if (obj != null)
            {
                switch (obj)
                {
                    case EA.Attribute attribute:
                        objRet.Guid = attribute.AttributeGUID;
                        objRet.ObjType = attribute.ObjectType.ToPipe();
                        updateDelegate = attribute.Update;
                        break;
                    case EA.Connector connector:
                        objRet.Guid = connector.ConnectorGUID;
                        objRet.ObjType = connector.ObjectType.ToPipe();
                        updateDelegate = connector.Update;
                        break;
                    case EA.Diagram diagram:
                        objRet.Guid = diagram.DiagramGUID;
                        objRet.ObjType = diagram.ObjectType.ToPipe();
                        updateDelegate = diagram.Update;
                        break;
                    case EA.Element element:
                        objRet.Guid = element.ElementGUID;
                        objRet.ObjType = element.ObjectType.ToPipe();
                        updateDelegate = element.Update;
                        break;
                    case EA.Method method:
                        objRet.Guid = method.MethodGUID;
                        objRet.ObjType = method.ObjectType.ToPipe();
                        updateDelegate = method.Update;
                        break;
                    case EA.Package package:
                        objRet.Guid = package.PackageGUID;
                        objRet.ObjType = package.ObjectType.ToPipe();
                        updateDelegate = package.Update;
                        break;
                    case EA.TaggedValue taggedValue:
                        objRet.Guid = taggedValue.PropertyGUID;
                        objRet.ObjType = taggedValue.ObjectType.ToPipe();
                        updateDelegate = taggedValue.Update;
                        break;
                    case EA.AttributeTag tag:
                        objRet.Guid = tag.TagGUID;
                        objRet.ObjType = tag.ObjectType.ToPipe();
                        updateDelegate = tag.Update;
                        break;
                    case EA.MethodTag tag:
                        objRet.Guid = tag.TagGUID;
                        objRet.ObjType = tag.ObjectType.ToPipe();
                        updateDelegate = tag.Update;
                        break;
                    case EA.ConnectorTag tag:
                        objRet.Guid = tag.TagGUID;
                        objRet.ObjType = tag.ObjectType.ToPipe();
                        updateDelegate = tag.Update;
                        break;
                }

                if (updateDelegate != null && callUpdate)
                {
                    updateDelegate();
                }
            }

            return objRet;
        }
    }
}
