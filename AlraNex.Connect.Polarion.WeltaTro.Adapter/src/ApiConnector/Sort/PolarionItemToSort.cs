/*
 * Wraps a write task as a sortable item for the Polarion adapter. It adds a Polarion item id, a
 * parent id and an item type to the sort state that ItemToSortBase keeps. The constructor reads
 * the item type from the task's meta info. The IPolarionItemSort members forward to the base
 * members, so both views read and write one shared state.
 */
using System.Diagnostics.CodeAnalysis;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document;
using AlraNex.Connect.Common.ApiConnector.Sorting;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort
{
    public class PolarionItemToSort : ItemToSortBase<string>, IPolarionItemSort<string>
    {
        /// <summary>
        /// Serves as the default for every string field and as the third argument to the base
        /// constructor; SortPositionChanged compares Id against it.
        /// </summary>
        const string EmptyString = "";

        #region Constructor
        /// <summary>
        /// Constructor for Polarion Item to Sort.
        /// </summary>
        /// <param name="itemTask">Review Item.</param>
        /// <param name="readerData">Reader Data.</param>
        [SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen", Justification = "Otherwise issue with Reflection when Task is generated")]
        public PolarionItemToSort(IWriteTask itemTask, IReaderData<string> readerData, string rootId) : base(itemTask, readerData, EmptyString)
        {
            // The type comes from the task's "PolarionType" meta-info tag and is stored exactly as
            // GetInfoTag returns it, replacing the empty default.
            ItemType = itemTask.MetaInfo.GetInfoTag("PolarionType");
        }
        #endregion

        #region Read Interface Implementation

        #region Properties

        /// <summary>
        /// These are plain pass-throughs to the backing fields below; nothing in this class assigns
        /// them after construction.
        /// </summary>
        public string PolarionItemId { get => _polarionItemId; set => _polarionItemId = value; }
        public string PolarionParentItemId { get => _polarionParentItemId; set => _polarionParentItemId = value; }
        public string ItemType { get => _itemType; set => _itemType = value; }

        #endregion   
        #endregion


        #region Methods

        /// <inheritdoc/>
        public override void SortPositionChanged()
        {
            // Only an item with a non-empty Id is flagged, so a reorder leaves HasChanged
            // untouched for an item whose Id is empty; this method never clears the flag.
            if (Id != EmptyString)
            {
                HasChanged = true;
            }
        }

        #endregion

        #region Implementation  

        /// <summary>
        /// Each explicit member reads and writes the inherited member of the same name, so a change
        /// made through the interface is seen through the base class and the reverse.
        /// </summary>
        bool IPolarionItemSort<string>.HasChanged { get => HasChanged; set => HasChanged = value; }
        string IPolarionItemSort<string>.Id { get => Id; set => Id = value; }
        string IPolarionItemSort<string>.Name { get => Name; set => Name = value; }
        string IPolarionItemSort<string>.ObjectGuid { get => ObjectGuid; set => ObjectGuid = value; }
        string IPolarionItemSort<string>.OwnerGuid { get => OwnerGuid; set => OwnerGuid = value; }
        string IPolarionItemSort<string>.ParentId { get => ParentId; set => ParentId = value; }
        bool IPolarionItemSort<string>.ParentIdChanged { get => ParentIdChanged; set => ParentIdChanged = value; }
        int IPolarionItemSort<string>.Position { get => Position; set => Position = value; }
        string IPolarionItemSort<string>.PreviousParentId { get => PreviousParentId; set => PreviousParentId = value; }

        #endregion

        #region Private fields
        /// <summary>
        /// Because these start empty, the getters return "" rather than null until a caller sets
        /// them.
        /// </summary>
        private string _polarionItemId = EmptyString;
        private string _polarionParentItemId = EmptyString;
        private string _itemType = EmptyString;
        #endregion
    }
}
