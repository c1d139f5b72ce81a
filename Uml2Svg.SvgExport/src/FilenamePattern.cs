/*
 * Chooses how SVG file names are built: identifier, qualified name, or both.
 */
namespace Uml2Svg.SvgExport
{
    public enum FilenamePattern
    {
        Guid,
        Path,
        Combined
    }
}
