/*
 * Result codes of the export, where zero means success and other values name a failure.
 */
namespace Uml2Svg.SvgExport
{
    public enum ErrorCode
    {
        ErrorCmdParameters = -1,
        Success = 0,
        ErrorUnknown = 2,
        ErrorModelPath = 3,
        ErrorOutPath = 4,
        ErrorLoadModel = 5
    }
}
