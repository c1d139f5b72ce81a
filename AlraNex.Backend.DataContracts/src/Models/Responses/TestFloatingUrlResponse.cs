using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    /// <summary>
    ///     TestFloatingUrlResponse.
    /// </summary>
    [DataContract]
    public class TestFloatingUrlResponse
    {
        #region Public Properties

        /// <summary>
        ///     It tells is test was successful
        /// </summary>
        [DataMember(Name = "success")]
        public bool Success { get; set; }

        /// <summary>
        ///     Success or Error message
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        ///     Entry Id NOT guid!!! Do not modidy what came in, even if it is new. That is how the caller can identify which one
        ///     is tested,
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        ///     Web.Url is here, but may be automatically adjusted on global settings.
        /// </summary>
        [DataMember(Name = "url")]
        public string Url { get; set; }

        #endregion
    }
}
