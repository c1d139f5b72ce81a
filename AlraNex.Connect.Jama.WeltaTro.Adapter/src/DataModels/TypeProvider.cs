/*
 * Converts a Jama type string into an AllTypes value with a parser that is built once and shared
 * by every call, and it rejects any input the parser cannot map. GetJamaType throws
 * TypeProviderException for a null or empty string and for any string that parses to
 * AllTypes.None, so it never returns None to callers.
 */
using AlraNex.Connect.Jama.WeltaTro.Adapter.DataModels;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.DataModels;

/// <summary>
/// Provides type mappings
/// </summary>
public static class TypeProvider
{
    /// <summary>
    /// AllTypes.None is passed to the parser builder as its default, and GetJamaType treats a None
    /// result as unsupported.
    /// </summary>
    private static readonly Func<string, AllTypes> _elementConverter = EnumMethodBuilder.GetFastEnumParser(AllTypes.None);

    /// <summary>
    /// Method for getting the corresponding Type for a given JamaType string.
    /// </summary>
    /// <param name="typeString"></param>
    /// <returns></returns>
    public static AllTypes GetJamaType(string? typeString)
    {
        if (string.IsNullOrEmpty(typeString))
        {
            throw new TypeProviderException("Jama typeString cannot be empty.");
        }

        AllTypes jamaType = _elementConverter(typeString);

        if (jamaType == AllTypes.None)
        {
            throw new TypeProviderException($"JamaType '{typeString}' not supported yet.");
        }

        return jamaType;
    }
}

/// <inheritdoc />
public class TypeProviderException : Exception
{
    /// <inheritdoc />
    public TypeProviderException(string message) : base(message)
    {
    }

    /// <inheritdoc />
    public TypeProviderException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
