using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Extension Methods
    /// </summary>
    public static class TypeExtensions
    {

        /// <summary>
        /// Creates a new object based of the IIdentifiable interface (which includes all NamedElements) with the given properties which can be used for queriying specific AddIn Objects
        /// </summary>
        /// <param name="item">Current instance</param>
        /// <param name="returnWithCollections">Answer with collections</param>
        /// <returns>The new object</returns>
        public static GuidItem ToGuidItem(this IIdentifiableObj item, bool returnWithCollections = false)
        {
            // Only Guid and ObjType are copied, plus the collection flag, so the reference stays
            // lightweight whatever the source carries. ObjType is taken from the instance, so it
            // is only as correct as the value set in the instance's constructor or afterwards.
            return new GuidItem { Guid = item.Guid, ObjType = item.ObjType, Options = AnswerOptions.WithCollection(returnWithCollections) };
        }
        /// <summary>
        /// Creates a new object based of the IIdentifiable interface with the given properties which can be used for queriying specific AddIn Objects
        /// </summary>
        /// <param name="item">Current instance</param>
        /// <param name="returnWithCollections">Answer with collections</param>
        /// <returns>The new object</returns>
        public static IdItem ToIdItem(this IEAIdObj item, bool returnWithCollections = false)
        {
            // Gives the numeric counterpart of ToGuidItem, copying only Id, ObjType and the
            // collection flag. Id and Guid lookups can differ, because an Id is an integer and a
            // Guid is a string.
            return new IdItem { Id = item.Id, ObjType = item.ObjType, Options = AnswerOptions.WithCollection(returnWithCollections) };
        }

        /// <summary>
        /// Retrieves the IdItem from the given instance
        /// </summary>
        /// <param name="item">Current instance</param>
        /// <param name="returnWithCollections">Answer with collections</param>
        /// <returns>item as id object</returns>
        public static ID ToId(this IEAIdObj item, bool returnWithCollections = false)
        {
            // Unlike ToIdItem, the result has no ObjType, so the receiver gets only the number and
            // the collection option.
            return new ID { Value = item.Id, Options = AnswerOptions.WithCollection(returnWithCollections) };
        }

        /// <summary>
        /// Retrieves the Guid from the given instance
        /// </summary>
        /// <param name="item">Current instance</param>
        /// <param name="returnWithCollections">Answer with collections</param>
        /// <returns>item as guid object</returns>
        public static Guid ToGuid(this IIdentifiableObj item, bool returnWithCollections = false)
        {
            // This Guid is the contract message type, not System.Guid, even though System is
            // imported; it wraps the string Guid without parsing or validating it.
            return new Guid { Value = item.Guid, Options = AnswerOptions.WithCollection(returnWithCollections) };
        }
        
        /// <summary>
        /// Returns the IdItem from the EAObject type
        /// </summary>
        /// <param name="item">The item containing the id</param>
        /// <returns>the value of the contained object</returns>
        public static IdItem ToItemId(this EAObject item)
        {
            // EAObject holds exactly one payload, chosen by ObjCase. None and any case not listed
            // below, such as a parameter or tagged value, give null, so callers must check the
            // result for null before using it.
            switch (item.ObjCase)
            {
                case EAObject.ObjOneofCase.Attribute:
                    return item.Attribute.ToIdItem();
                case EAObject.ObjOneofCase.Connector:
                    return item.Connector.ToIdItem();
                case EAObject.ObjOneofCase.Diagram:
                    return item.Diagram.ToIdItem();
                case EAObject.ObjOneofCase.Element:
                    return item.Element.ToIdItem();
                case EAObject.ObjOneofCase.Package:
                    return item.Package.ToIdItem();
                case EAObject.ObjOneofCase.Method:
                    return item.Method.ToIdItem();
                case EAObject.ObjOneofCase.None:
                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns the GuidItem from the EAObject type
        /// </summary>
        /// <param name="item">The item containing the id</param>
        /// <returns>the value of the contained object</returns>
        public static GuidItem ToItemGuid(this EAObject item)
        {
            // This mirrors ToItemId case by case and with the same null result for None and
            // unlisted cases; a new payload kind has to be added to both switches to be
            // resolvable.
            switch (item.ObjCase)
            {
                case EAObject.ObjOneofCase.Attribute:
                    return item.Attribute.ToGuidItem();
                case EAObject.ObjOneofCase.Connector:
                    return item.Connector.ToGuidItem();
                case EAObject.ObjOneofCase.Diagram:
                    return item.Diagram.ToGuidItem();
                case EAObject.ObjOneofCase.Element:
                    return item.Element.ToGuidItem();
                case EAObject.ObjOneofCase.Package:
                    return item.Package.ToGuidItem();
                case EAObject.ObjOneofCase.Method:
                    return item.Method.ToGuidItem();
                case EAObject.ObjOneofCase.None:
                default:
                    return null;
            }
        }
        /// <summary>
        /// Extends an OutputTab instance by a new Text value
        /// </summary>
        /// <param name="tab">The current instance</param>
        /// <param name="text">New output text</param>
        /// <returns>New output tab</returns>
        public static OutputTab WithText(this OutputTab tab, string text)
        {
            // It returns a new OutputTab instead of changing the one passed in, so the original
            // tab keeps its old Text.
            return new OutputTab { Id = tab.Id, Name = tab.Name, Text = text };
        }
        /// <summary>
        /// Extends an OutputTab instance by a new Id value
        /// </summary>
        /// <param name="tab">The current instance</param>
        /// <param name="id">New output id</param>
        /// <returns>New output tab</returns>
        public static OutputTab WithId(this OutputTab tab, int id)
        {
            // Only Id is replaced; Name and Text are copied and the source tab is left unchanged.
            return new OutputTab { Id = id, Name = tab.Name, Text = tab.Text };
        }
    }
}
