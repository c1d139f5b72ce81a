using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    ///     ModelTypeVM.
    /// </summary>
    [DataContract]
    public class ModelTypeVm
    {
        #region Public Properties

        /// <summary>
        ///     id.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        ///     sortOrder.
        /// </summary>
        [DataMember(Name = "sortOrder")]
        public string SortOrder { get; set; }

        /// <summary>
        ///     providerName.
        /// </summary>
        [DataMember(Name = "providerName")]
        public string ProviderName { get; set; }

        /// <summary>
        ///     title.
        /// </summary>
        [DataMember(Name = "title")]
        public string Title { get; set; }

        /// <summary>
        ///     defaultString.
        /// </summary>
        [DataMember(Name = "defaultString")]
        public string DefaultString { get; set; }

        /// <summary>
        ///     visibleInUi.
        /// </summary>
        [DataMember(Name = "visibleInUi")]
        public bool VisibleInUI { get; set; }

        /// <summary>
        ///     isReadAllowed.
        /// </summary>
        [DataMember(Name = "isReadAllowed")]
        public bool IsReadAllowed { get; set; }

        /// <summary>
        ///     isWriteAllowed.
        /// </summary>
        [DataMember(Name = "isWriteAllowed")]
        public bool IsWriteAllowed { get; set; }

        #endregion
    }
}
