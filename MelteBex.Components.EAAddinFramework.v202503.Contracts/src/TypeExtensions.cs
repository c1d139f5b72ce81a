/*
 * Conversions from model objects to the identity request types that IRepository takes, plus
 * copy-on-write helpers for OutputTab. The ToGuid and ToId methods copy the key and kind and
 * attach fresh AnswerOptions built from the collections flag; the EAObject versions first pick the
 * filled property through ObjCase. Guid here is the contract class in this namespace, not
 * System.Guid.
 */
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    using Attribute = Contracts.Types.Attribute;

    public static class TypeExtensions
    {
        /// <summary>
        /// Copies Guid and ObjType as they are, so an empty Guid yields an empty GuidItem; a null
        /// item throws on the first read.
        /// </summary>
        public static GuidItem ToGuidItem(this IIdentifiableObj item, bool returnWithCollections = false)
        {
            return new GuidItem
            {
                Guid = item.Guid,
                ObjType = item.ObjType,
                Options = AnswerOptions.WithCollection(returnWithCollections)
            };
        }

        public static IdItem ToIdItem(this IEAIdObj item, bool returnWithCollections = false)
        {
            return new IdItem
            {
                Id = item.Id,
                ObjType = item.ObjType,
                Options = AnswerOptions.WithCollection(returnWithCollections)
            };
        }

        /// <summary>
        /// Unlike ToIdItem, the ID carries no ObjType, only the value and options.
        /// </summary>
        public static ID ToId(this IEAIdObj item, bool returnWithCollections = false)
        {
            return new ID { Value = item.Id, Options = AnswerOptions.WithCollection(returnWithCollections) };
        }

        public static Guid ToGuid(this IIdentifiableObj item, bool returnWithCollections = false)
        {
            return new Guid { Value = item.Guid, Options = AnswerOptions.WithCollection(returnWithCollections) };
        }

        /// <summary>
        /// Returns null for an EAObject with nothing set; each IdItem built here asks for no
        /// collections.
        /// </summary>
        public static IdItem ToItemId(this EAObject item)
        {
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
            }

            return null;
        }

        /// <summary>
        /// Mirrors ToItemId, with the same case list and a null result for None.
        /// </summary>
        public static GuidItem ToItemGuid(this EAObject item)
        {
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
            }

            return null;
        }

        /// <summary>
        /// Builds a new tab that copies Id and Name, so the input tab is left unchanged and calls
        /// can be chained, as WriteOutput does.
        /// </summary>
        public static OutputTab WithText(this OutputTab tab, string text)
        {
            return new OutputTab { Id = tab.Id, Name = tab.Name, Text = text };
        }

        /// <summary>
        /// Same copy pattern, replacing only the Id.
        /// </summary>
        public static OutputTab WithId(this OutputTab tab, int id)
        {
            return new OutputTab { Id = id, Name = tab.Name, Text = tab.Text };
        }
    }
}
