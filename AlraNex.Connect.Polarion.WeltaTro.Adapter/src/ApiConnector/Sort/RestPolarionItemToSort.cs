/*
 * Wraps a write task as a sortable item for the REST Polarion adapter. It keeps the full Polarion
 * keys of the item and its parent beside shortened ids that are used for sorting. The base
 * constructor fills Id and ParentId. This constructor copies them into PolarionKey and
 * PolarionParentKey, then replaces them with the second key part through KeyUtility. The
 * IRestPolarionItemSort members forward to the base members, so both views share one state.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Sorting;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document;
using System.Diagnostics.CodeAnalysis;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort
{
	/// <inheritdoc/>
	public class RestPolarionItemToSort : ItemToSortBase<string>, IRestPolarionItemSort<string>
	{
		#region Constructor

		/// <summary>
		/// Constructor for Rest Polarion Item to Sort.
		/// </summary>
		/// <param name="itemTask">Polarion task.</param>
		/// <param name="readerData">Reader Data.</param>
		[SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen", Justification = "Otherwise issue with Reflection when Task is generated.")]
		public RestPolarionItemToSort(IWriteTask itemTask, IReaderData<string> readerData, string rootId)
			: base(itemTask, readerData, EmptyString)
		{
			// The backing fields are set before the property writes below; the string constant can
			// be assigned to the key-typed fields only because those types convert from string.
			_polarionKey = EmptyString;
			_polarionParentKey = EmptyString;
			_itemType = EmptyString;
			_documentKey = EmptyString;

			// The item type is read from the task's "PolarionType" meta-info tag, as in the
			// non-REST variant.
			ItemType = itemTask.MetaInfo.GetInfoTag("PolarionType");

			// This copy must happen before the next line overwrites Id; otherwise PolarionKey
			// would hold only the extracted part and the full key would be lost.
			PolarionKey = Id;
			// Id is reduced to the second key part without any multipart check, whereas ParentId
			// below is tested first.
			Id = KeyUtility.ExtractPartFromKey(IdPart.Second, Id);
			PolarionParentKey = ParentId;
			// A ParentId that is not multipart stays unchanged, so ParentId and PolarionParentKey
			// then hold the same text; a multipart ParentId keeps only its second part.
			ParentId = KeyUtility.IsMultipartKey(ParentId) ? KeyUtility.ExtractPartFromKey(IdPart.Second, ParentId) : ParentId;
		}

		#endregion

		#region Read Interface Implementation

		#region Properties

		public KeyWorkItem PolarionKey { get => _polarionKey; set => _polarionKey = value; }
		public ParentKeyWorkItem PolarionParentKey { get => _polarionParentKey; set => _polarionParentKey = value; }
		public string ItemType { get => _itemType; set => _itemType = value; }
		/// <summary>
		/// Nothing in this class sets DocumentKey or Overwritten, so they stay empty and false
		/// until a caller assigns them.
		/// </summary>
		public string DocumentKey { get => _documentKey; set => _documentKey = value; }
		public bool Overwritten { get => _overwritten; set => _overwritten = value; }
		#endregion
		#endregion

		#region Methods

		/// <inheritdoc/>
		public override void SortPositionChanged()
		{
			// Only an item with a non-empty shortened Id is flagged. An empty Id leaves HasChanged
			// as it was, and this method never resets the flag.
			if (Id != EmptyString)
			{
				HasChanged = true;
			}
		}

		#endregion

		#region Implementation  
		/// <summary>
		/// Every explicit member forwards to the inherited member of the same name, so interface
		/// callers see the shortened Id and ParentId, not the full keys.
		/// </summary>
		bool IRestPolarionItemSort<string>.HasChanged { get => HasChanged; set => HasChanged = value; }
		string IRestPolarionItemSort<string>.Id { get => Id; set => Id = value; }
		string IRestPolarionItemSort<string>.Name { get => Name; set => Name = value; }
		string IRestPolarionItemSort<string>.ObjectGuid { get => ObjectGuid; set => ObjectGuid = value; }
		string IRestPolarionItemSort<string>.OwnerGuid { get => OwnerGuid; set => OwnerGuid = value; }
		string IRestPolarionItemSort<string>.ParentId { get => ParentId; set => ParentId = value; }
		bool IRestPolarionItemSort<string>.ParentIdChanged { get => ParentIdChanged; set => ParentIdChanged = value; }
		int IRestPolarionItemSort<string>.Position { get => Position; set => Position = value; }
		string IRestPolarionItemSort<string>.PreviousParentId { get => PreviousParentId; set => PreviousParentId = value; }
		#endregion

		#region Private fields

		/// <summary>
		/// This constant supplies the initial value for the key and string fields and is passed to
		/// the base constructor.
		/// </summary>
		const string EmptyString = "";
		private KeyWorkItem _polarionKey;
		private ParentKeyWorkItem _polarionParentKey;
		private string _itemType;
		private string _documentKey;
		private bool _overwritten;
		#endregion
	}
}
