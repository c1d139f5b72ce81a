/*
 * Converts model objects into the request wrappers that IRepository calls take. ToGuidItem and
 * ToIdItem copy the identity plus ObjType, while ToGuid and ToId copy only the identity, and all
 * four wrap returnWithCollections in a fresh AnswerOptions. ToItemId and ToItemGuid pick the
 * filled property of an EAObject through ObjCase and convert it with the flag left false. WithText
 * and WithId return new OutputTab copies and leave the original unchanged, so calls can be
 * chained.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public static class TypeExtensions
	{
		public static GuidItem ToGuidItem(this IIdentifiableObj item, bool returnWithCollections = false) => new GuidItem
		{
			Guid = item.Guid,
			ObjType = item.ObjType,
			Options = AnswerOptions.WithCollection(returnWithCollections)
		};

		public static IdItem ToIdItem(this IEAIdObj item, bool returnWithCollections = false) => new IdItem
		{
			Id = item.Id,
			ObjType = item.ObjType,
			Options = AnswerOptions.WithCollection(returnWithCollections)
		};

		public static ID ToId(this IEAIdObj item, bool returnWithCollections = false) => new ID
		{
			Value = item.Id,
			Options = AnswerOptions.WithCollection(returnWithCollections)
		};

		public static  Guid ToGuid(this IIdentifiableObj item, bool returnWithCollections = false) => new Guid
		{
			Value = item.Guid,
			Options = AnswerOptions.WithCollection(returnWithCollections)
		};

		/// <summary>
		/// Follows ObjCase, so when several properties are set, the first in EAObject's test order
		/// is used. Returns null when all six properties are null, and a null item throws on
		/// reading ObjCase.
		/// </summary>
		public static IdItem ToItemId(this EAObject item) {
			switch (item.ObjCase) {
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
		/// Mirrors ToItemId but builds a GuidItem from the chosen object's Guid, again returning
		/// null for None.
		/// </summary>
		public static GuidItem ToItemGuid(this EAObject item) {
			switch (item.ObjCase) {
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
		/// Copies Id and Name into a new tab and replaces only Text; WithId below likewise replaces
		/// only Id.
		/// </summary>
		public static OutputTab WithText(this OutputTab tab, string text) => new OutputTab { Id = tab.Id, Name = tab.Name, Text = text};

		public static OutputTab WithId(this OutputTab tab, int id) => new OutputTab { Id = id, Name = tab.Name , Text = tab.Text};
	}

}
