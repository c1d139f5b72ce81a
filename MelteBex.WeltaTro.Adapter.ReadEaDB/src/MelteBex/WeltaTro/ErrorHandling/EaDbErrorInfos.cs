using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>An identifier met twice while reading; the message names where.</summary>
    [ErrorInfo("Duplicate GUID", "An identifier was read more than once.")]
    public sealed class DuplicateGuidErrorInfo : ErrorInfo
    {
        public DuplicateGuidErrorInfo(string location, ErrorCode errorCode, Category category = Category.Reader)
            : base("Duplicate identifier: " + location, category, errorCode | ErrorCode.DuplicateGuid)
        {
        }
    }

    /// <summary>A t_object row of type Package without its t_package row.</summary>
    [ErrorInfo("Incomplete package", "A package element has no package table entry.")]
    public sealed class IncompletePackageErrorInfo : ErrorInfo
    {
        public IncompletePackageErrorInfo(Category category)
            : base("The package element has no package table entry.", category, ErrorCode.Reader | ErrorCode.EaDb)
        {
        }
    }

    /// <summary>A package whose element row carries another identifier.</summary>
    [ErrorInfo("GUID mismatch", "A package and the element standing for it have different identifiers.")]
    public sealed class GuidMismatchErrorInfo : ErrorInfo
    {
        public GuidMismatchErrorInfo(Identifier elementIdentifier)
            : base("The package element has the identifier " + elementIdentifier?.Id, Category.Reader, ErrorCode.GuidMismatch | ErrorCode.Reader | ErrorCode.EaDb)
        {
        }
    }

    /// <summary>A second reference of a single-reference group to another target; the first one is kept.</summary>
    [ErrorInfo("Duplicate reference", "A single reference was given twice with different targets.")]
    public sealed class DuplicateReferenceErrorInfo : ErrorInfo
    {
        public DuplicateReferenceErrorInfo(IntermediateReference kept, IntermediateReference dropped)
            : base($"Reference {dropped?.GroupName} to {dropped?.Target?.Id} dropped, {kept?.Target?.Id} kept", Category.Reader, ErrorCode.DuplicateReference | ErrorCode.Reader)
        {
        }
    }

    /// <summary>A connector shown twice in one diagram (t_diagramlinks).</summary>
    [ErrorInfo("Duplicate diagram link", "A connector is linked twice in one diagram.")]
    public sealed class DuplicateDiagramLinkErrorInfo : ErrorInfo
    {
        public DuplicateDiagramLinkErrorInfo(int diagramId, int connectorId)
            : base($"Connector {connectorId} is linked twice in diagram {diagramId}", Category.Reader, ErrorCode.DuplicateDiagramLink | ErrorCode.Reader | ErrorCode.EaDb)
        {
        }
    }
}
