/*
 * Declares four enums in separate namespaces, each a fixed set of options.
 */
namespace AlraNex.Blazor.Models
{
    public enum Perspective
    {
        /// <summary>
        /// All is member zero, so it is the default value of an unassigned Perspective.
        /// </summary>
        All,
        Diff,
        Merge
    }
}

namespace AlraNex.Blazor.Models.DiagramViewer
{
    public enum TakeOverButtonTypes
    {
        Element,
        DiagramRepresentation,
        Both
    }
}

namespace AlraNex.Blazor.Models.License
{
    public enum LicenseType
    {
        UserFromFile,
        UserFromPlaintext,
        Floating
    }
}

namespace AlraNex.Blazor.Models.PropertyViewer
{
    public enum UserControlType
    {
        Text,
        Flag,
        MultilineText,
        Enum,
        Integer,
        Decimal
    }
}
