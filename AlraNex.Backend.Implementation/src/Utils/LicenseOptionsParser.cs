/*
 * Parses an option string of the form "name=value;name=value" and looks up entries by exact,
 * case-sensitive name, the first match winning.
 */
namespace AlraNex.Backend.Implementation.Utils;

public class LicenseOptionsParser
{
    private string _licenseOptions;

    public string this[string optionName] => OptionValueOrEmpty(optionName);

    /// <summary>
    /// Parses the value case-insensitively and returns default(T) when the option is missing or is
    /// neither a member name nor a number.
    /// </summary>
    public T GetAsEnum<T>(string optionName) where T : struct =>
            Enum.TryParse<T>(this[optionName], true, out var result) ? result : default;

    public bool HasOption(string optionName) => Options.Any(nameValue => nameValue.Key == optionName);

    #region private components

    private LicenseOptionsParser(string? licenseOptions)
    {
        _licenseOptions = licenseOptions ?? "";
    }

    private string OptionValueOrEmpty(string optionName)
    {
        foreach (var nameValue in Options)
        {
            if (nameValue.Key == optionName)
            {
                return nameValue.Value;
            }
        }

        return "";
    }

    private IEnumerable<KeyValuePair<string, string>> Options
    {
        get
        {
            // Options are split again on every access, and an entry without "=" gets an empty
            // value: "MS=Git;X" gives (MS, Git) and (X, ""). Only the text between the first and
            // second "=" is kept, so "a=b=c" yields b.
            string[] keyPairs = _licenseOptions.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var keyPair in keyPairs)
            {
                var nameValue = keyPair.Split('=');
                var value = nameValue.Length >= 2 ? nameValue[1] : "";
                yield return new KeyValuePair<string, string>(nameValue[0], value);
            }
        }
    }

    #endregion

    public static LicenseOptionsParser Parse(string? licenseOptions) => new LicenseOptionsParser(licenseOptions);
}
