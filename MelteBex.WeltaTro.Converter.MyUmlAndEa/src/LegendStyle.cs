/*
 * An immutable legend style entry that picks its settings key when it is constructed and renders
 * itself as a font-size line.
 */
using System.Runtime.CompilerServices;

// ReSharper disable SuggestVarOrType_BuiltInTypes
// ReSharper disable ConvertToAutoPropertyWithPrivateSetter
internal readonly struct LegendStyle
{
    public const string LegendStyleSettingsKey = "LEGEND_STYLE_SETTINGS";

    private readonly string _key;
    private readonly string _source;
    private readonly string _kind;
    private readonly string _style;

    public readonly string Key => _key;
    public readonly string Source => _source;
    public readonly string Kind => _kind;
    public readonly string Style => _style;

    public LegendStyle(string source, string kind, string style, string key)
    {
        _key = "LEGEND_STYLE_SETTINGS";
        _source = source;
        _kind = kind;
        _style = style;

        // A dependency without a style gets the style "(Stereotype)" and a key made of the
        // constant written twice, because Key already holds the constant at this point.
        if (kind == "Dependency" && string.IsNullOrEmpty(style))
        {
            _style = "(Stereotype)";
            _key = Key + "LEGEND_STYLE_SETTINGS";
        }

        // A non-empty key argument overrides both defaults above.
        if (!string.IsNullOrEmpty(key))
            _key = key;
    }

    public string FormatLine(int size)
    {
        var sizeStr = size.ToString();
        // Packages leave out the size: Source "A", Kind "Package", Style "B" gives
        // "APackageB=/FONTSIZE/", while Kind "Class" with size 10 gives "AClassB=/FONTSIZE10/".
        if (Kind == "Package")
            sizeStr = string.Empty;

        return string.Format("{0}{1}{2}=/FONTSIZE{3}/", Source, Kind, Style, sizeStr);
    }
}
