/*
 * Answers whether a take-over is permitted for an element, for its diagram representation or for
 * both, and echoes back the branch and the identifiers the answer refers to.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class IsTakeOverAllowedResponse
    {
        [DataMember]
        public bool IsElementAllowed { get; set; }
        [DataMember]
        public bool IsDiagramRepresentationAllowed { get; set; }
        /// <summary>
        /// This flag is set on its own and is not computed from the two flags above.
        /// </summary>
        [DataMember]
        public bool IsBothAllowed { get; set; }
        [DataMember]
        public string Branch { get; set; }
        [DataMember]
        public string ElementId { get; set; }
        [DataMember]
        public string DiagramRepresentationId { get; set; }
    }
}
