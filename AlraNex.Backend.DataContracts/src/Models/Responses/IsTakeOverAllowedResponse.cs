/*
 * Answer on whether a take-over is allowed, with separate flags for the element, its diagram
 * representation and both, plus the branch and ids they refer to.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class IsTakeOverAllowedResponse
    {
        public bool IsElementAllowed { get; set; }
        public bool IsDiagramRepresentationAllowed { get; set; }
        public bool IsBothAllowed { get; set; }
        public string Branch { get; set; }
        public string ElementId { get; set; }
        public string DiagramRepresentationId { get; set; }
    }
}
