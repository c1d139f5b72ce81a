namespace AlraNex.Backend.DataContracts.Models.ViewModels;

/// <summary>
/// Name, type and icon strings describing one element for display.
/// </summary>
public class ElementNames
{
    public string Guid;

    /// <summary>
    /// A string consisting of the element specific stereotype name or
    /// when not existent of the element type description.
    /// This is followed by the display name.
    /// </summary>
    public string DiffName;

    /// <summary>
    /// A string consisting of the element specific stereotype name or
    /// when not existent of the element type description.
    /// </summary>
    public string DiffNameWithoutType;

    public string AdditionalTypeInformation;

    /// <summary>
    /// A string consisting of the display name.
    /// </summary>
    public string DisplayName;

    public string IconClass;
    public string IconPath;
    public string TypeDescription;
    public string StereotypeName;

    /// <summary>
    /// Every field starts as string.Empty rather than null, so a fresh instance satisfies IsEmpty.
    /// </summary>
    public ElementNames()
    {
        Guid = string.Empty;
        DiffName = string.Empty;
        DisplayName = string.Empty;
        IconClass = string.Empty;
        IconPath = string.Empty;
        TypeDescription = string.Empty;
        DiffNameWithoutType = string.Empty;
        AdditionalTypeInformation = string.Empty;
        StereotypeName = string.Empty;
    }

    /// <summary>
    /// True only when every field still equals string.Empty. A field set to null or any text makes
    /// this false.
    /// </summary>
    public bool IsEmpty()
    {
        return Guid == string.Empty
               && DiffName == string.Empty
               && DisplayName == string.Empty
               && IconClass == string.Empty
               && IconPath == string.Empty
               && TypeDescription == string.Empty
               && StereotypeName == string.Empty
               && DiffNameWithoutType == string.Empty
               && AdditionalTypeInformation == string.Empty;
    }
}
