using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    /// <summary>
    /// Total counts every value in the file, so it can exceed the number of Hints returned.
    /// </summary>
    public class PropertyValueHintsResponse
    {
        /// <summary>
        /// List of values that matches the got query
        /// </summary>
        public IEnumerable<string> Hints { get; set; }

        /// <summary>
        /// Total number of values existing in the file
        /// </summary>
        public int Total { get; set; }
    }
}
