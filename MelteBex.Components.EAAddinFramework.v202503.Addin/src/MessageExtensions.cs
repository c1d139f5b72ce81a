/*
 * Extension methods that wrap repository contract objects and plain values into the message types
 * used for updates and lookups. These message types are PropertyUpdate, ObjUpdate,
 * ParametersUpdate, TaggedValuesUpdate, ID, Guid and the collection types. Single-item overloads
 * hand off to their sequence overloads, so both paths build the same shape. Tagged values take the
 * longest path: CreateTaggedValueUpdate, then ToTag, then the ITaggedObject overload, then the
 * guid-and-type overload, then the sequence overload. No state is shared: each method builds a new
 * object from its arguments, except SortAndClean, which rewrites the list it is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin
{
   public static class MessageExtensions
   {
      /// <summary>
      /// The target object's own Guid and ObjType become the parent, so the update addresses that
      /// object's property directly.
      /// </summary>
      public static PropertyUpdate ToPropertyUpd(this IIdentifiableObj idObj,
         string propertyName,
         string value)
      {
         return new PropertyUpdate
         {
            Guid = idObj.Guid,
            ParentObjType = idObj.ObjType,
            Property = propertyName,
            Value = value
         };
      }

      /// <summary>
      /// Builds the same shape as the overload above, but the parent identity is passed in
      /// explicitly, for callers that hold only a guid and a type.
      /// </summary>
      public static PropertyUpdate ToPropertyUpd(this string propertyName, string value, string parentGuid, ObjectType parentObjecType)
      {
         return new PropertyUpdate
         {
            Guid = parentGuid,
            ParentObjType = parentObjecType,
            Property = propertyName,
            Value = value
         };
      }

      /// <summary>
      /// Notes is assigned only when not null, so a null argument leaves whatever TaggedValue
      /// starts with, while an empty string is stored as given.
      /// </summary>
      public static TaggedValue ToTag(this string tagName, string value, string notes)
      {
         var tag = new TaggedValue() { Name = tagName, Value = value, };
         if (notes != null)
            tag.Notes = notes;
         return tag;
      }

      /// <summary>
      /// This ObjUpdate overload and the five after it put the item into a new EAObject with only
      /// its matching member set, plus a new ItemOptions with no members set.
      /// </summary>
      public static ObjUpdate ToUpdate(this Contracts.Types.Attribute item)
      {
         return new ObjUpdate
         {
            Object = new Contracts.Types.EAObject { Attribute = item },
            SubItemOptions = new ItemOptions { }
         };
      }

      public static ObjUpdate ToUpdate(this Contracts.Types.Connector item)
      {
         return new ObjUpdate
         {
            Object = new Contracts.Types.EAObject { Connector = item },
            SubItemOptions = new ItemOptions { }
         };
      }

      public static ObjUpdate ToUpdate(this Contracts.Types.Diagram item)
      {
         return new ObjUpdate
         {
            Object = new Contracts.Types.EAObject { Diagram = item },
            SubItemOptions = new ItemOptions { }
         };
      }

      public static ObjUpdate ToUpdate(this Contracts.Types.Element item)
      {
         return new ObjUpdate
         {
            Object = new Contracts.Types.EAObject { Element = item },
            SubItemOptions = new ItemOptions { }
         };
      }

      public static ObjUpdate ToUpdate(this Contracts.Types.Method item)
      {
         return new ObjUpdate
         {
            Object = new Contracts.Types.EAObject { Method = item },
            SubItemOptions = new ItemOptions { }
         };
      }

      public static ObjUpdate ToUpdate(this Contracts.Types.Repository.Package item)
      {
         return new ObjUpdate
         {
            Object = new Contracts.Types.EAObject { Package = item },
            SubItemOptions = new ItemOptions { }
         };
      }

      /// <summary>
      /// Wraps the single parameter in a one-element array so the sequence overload below builds
      /// the result.
      /// </summary>
      public static ParametersUpdate ToUpdate(this Contracts.Types.Parameter parameter, string parentGuid)
      {
         return ToUpdate(new[] { parameter }, parentGuid);
      }

      public static ParametersUpdate ToUpdate(this IEnumerable<Contracts.Types.Parameter> parameters, string parentGuid)
      {
         var result = new ParametersUpdate() { ParentGuid = parentGuid };

         // Union runs lazily and drops duplicates by default equality, so the stored sequence is
         // evaluated only when enumerated, and a null parameters argument throws
         // ArgumentNullException here.
         result.Parameters = result.Parameters.Union(parameters);
         return result;
      }

      public static TaggedValuesUpdate CreateTaggedValueUpdate(this Contracts.Types.ITaggedObject taggedObject,
         string tagName,
         string tagValue,
         string tagNotes = null)
      {
         // tagNotes defaults to null, which makes ToTag leave Notes unset rather than assigning
         // it.
         return ToTag(tagName, tagValue, tagNotes)
            .ToUpdate(taggedObject);
      }

      public static TaggedValuesUpdate ToUpdate(this Contracts.Types.TaggedValue taggedValue, Contracts.Types.ITaggedObject taggedObject)
      {
         // Takes the parent Guid and ObjType from the tagged object itself.
         return taggedValue.ToUpdate(taggedObject.Guid, taggedObject.ObjType);
      }

      public static TaggedValuesUpdate ToUpdate(this Contracts.Types.TaggedValue taggedValue, string parentGuid, Contracts.Types.ObjectType parentObjectType)
      {
         // Wraps the single tag in a one-element array so the sequence overload fills
         // TaggedValues.
         return new[] { taggedValue }.ToUpdate(parentGuid, parentObjectType);
      }

      public static TaggedValuesUpdate ToUpdate(this IEnumerable<Contracts.Types.TaggedValue> taggedValues, string parentGuid, Contracts.Types.ObjectType parentObjectType)
      {
         var result = new TaggedValuesUpdate()
         {
            ParentObjType = parentObjectType,
            ParentGuid = parentGuid
         };

         result.TaggedValues.AddRange(taggedValues);
         return result;
      }

      /// <summary>
      /// Sorting happens before the prefixes are stripped, so the prefix decides the order. For
      /// example, "002:Beta" and "001:Zeta" end up as "Zeta", "Beta". The list is changed in place,
      /// and an empty list stays empty.
      /// </summary>
      public static void SortAndClean(this IList<string> items)
      {
         // ToList takes a snapshot before Clear. OrderBy alone is lazy and would read the list
         // only after it had been emptied, leaving nothing to add back.
         var sorted = items.OrderBy(item => item).ToList();
         items.Clear();

         foreach (var item in sorted)
         {
            // IndexOf returns -1 when the marker is missing, so the +1 gives 0 and the whole entry
            // is kept; otherwise everything up to and including the first marker is dropped. For
            // example, "002:Beta" becomes "Beta".
            var indexDelimiter = item.IndexOf(":") + 1;
            items.Add(item.Substring(indexDelimiter));
         }
      }

      public static Contracts.Types.ID ToId(this int id, bool returnWithCollections = false)
      {
         // The flag is passed through AnswerOptions.WithCollection, so the ID carries whether
         // collections should come back with the answer.
         return new Contracts.Types.ID { Value = id, Options = Contracts.Types.AnswerOptions.WithCollection(returnWithCollections) };
      }

      /// <summary>
      /// With the defaults, the tab has empty text and Id -1.
      /// </summary>
      public static Contracts.Types.Repository.OutputTab ToOutputTab(this string name, string text = "", int id = -1)
      {
         return new Contracts.Types.Repository.OutputTab
         {
            Name = name,
            Text = text,
            Id = id
         };
      }

      public static Contracts.Types.Guid ToGuid(this string guid, bool returnWithCollections = false)
      {
         return new Contracts.Types.Guid { Value = guid, Options = Contracts.Types.AnswerOptions.WithCollection(returnWithCollections) };
      }

      /// <summary>
      /// Returns false for null options instead of throwing.
      /// </summary>
      public static bool ShouldIncludeCollections(this Contracts.Types.AnswerOptions options)
      {
         return options != null && options.IncludeCollections;
      }

      /// <summary>
      /// Returns false when either the item or its Options is null, and reads IncludeCollections
      /// only when both are present.
      /// </summary>
      public static bool ShouldIncludeCollections(this Contracts.Types.GuidItem item)
      {
         return item != null
            && item.Options != null
            && item.Options.IncludeCollections;
      }

      /// <summary>
      /// The caller's convert function turns each item into a GuidItem, and results are added in
      /// the order the items are enumerated.
      /// </summary>
      public static Contracts.Types.GuidCollection ToCollection(this IEnumerable<Contracts.Types.IIdentifiableObj> items,
                                                            Func<Contracts.Types.IIdentifiableObj, Contracts.Types.GuidItem> convert)
      {
         var result = new Contracts.Types.GuidCollection();

         foreach (var item in items)
         {
            result.Items.Add(convert(item));
         }

         return result;
      }

      /// <summary>
      /// Works like ToCollection, with ToGuidItem(false) as the conversion for every item.
      /// </summary>
      public static Contracts.Types.GuidCollection ToGuidCollection(this IEnumerable<Contracts.Types.IIdentifiableObj> items)
      {
         var result = new Contracts.Types.GuidCollection();

         foreach (var item in items)
         {
            result.Items.Add(item.ToGuidItem(false));
         }

         return result;
      }

      /// <summary>
      /// Only each element's Id is copied, in enumeration order.
      /// </summary>
      public static Contracts.Types.IdCollection ToIdCollection(this IEnumerable<Contracts.Types.INamedElement> items)
      {
         var result = new Contracts.Types.IdCollection();

         foreach (var item in items)
         {
            result.Ids.Add(item.Id);
         }

         return result;
      }

      /// <summary>
      /// Like the ToUpdate wrappers, this and the five overloads after it set only the member that
      /// matches the item's type, but return the bare EAObject without an ObjUpdate around it.
      /// </summary>
      public static Contracts.Types.EAObject ToEAObject(this Contracts.Types.Repository.Package item)
      {
         return new Contracts.Types.EAObject { Package = item };
      }

      public static Contracts.Types.EAObject ToEAObject(this Contracts.Types.Element item)
      {
         return new Contracts.Types.EAObject { Element = item };
      }

      public static Contracts.Types.EAObject ToEAObject(this Contracts.Types.Attribute item)
      {
         return new Contracts.Types.EAObject { Attribute = item };
      }

      public static Contracts.Types.EAObject ToEAObject(this Contracts.Types.Method item)
      {
         return new Contracts.Types.EAObject { Method = item };
      }

      public static Contracts.Types.EAObject ToEAObject(this Contracts.Types.Connector item)
      {
         return new Contracts.Types.EAObject { Connector = item };
      }

      public static Contracts.Types.EAObject ToEAObject(this Contracts.Types.Diagram item)
      {
         return new Contracts.Types.EAObject { Diagram = item };
      }
   }
}
