/*
 * Decides whether a property name and value form an accepted pair, holding a model reader for the
 * validator. A null or empty value passes for any name; any other value passes only when the pair
 * matches one of a fixed set of name/value strings looked up from the string table.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using System.Collections.Generic;

internal partial class ModelPropertyValidator
{
    private IModelReader modelReader;
    /// <summary>
    /// Both collections are static, so every instance of the validator shares them regardless of
    /// which reader it was given.
    /// </summary>
    private static List<AllUmlTypes> umlTypes = new List<AllUmlTypes>();
    private static Dictionary<string, ElementSpec> rulesByName = new Dictionary<string, ElementSpec>();

    public ModelPropertyValidator(IModelReader reader)

    {
        this.modelReader = reader;
    }

    private bool IsValidNameValuePair(string name, string value)
    {
        // The empty check comes first, so the pair table below only ever sees non-empty values.
        if (string.IsNullOrEmpty(value))
            return true;
        if (name == StringTable.GetString(12843) && value == StringTable.GetString(12852))
        {
            return true;
        }

        if (name == StringTable.GetString(12861) && value == StringTable.GetString(12817))
        {
            return true;
        }
        if (name == StringTable.GetString(12823) && value == StringTable.GetString(12817))
        {
            return true;
        }

        if (name == StringTable.GetString(13035) && value == StringTable.GetString(12817))
        {
            return true;
        }

        if (name == StringTable.GetString(13047) && value == StringTable.GetString(13050))
        {
            return true;
        }

        if (name == StringTable.GetString(12993) && value == StringTable.GetString(13050))
        {
            return true;
        }

        if (name == StringTable.GetString(13004) && value == StringTable.GetString(13017))
        {
            return true;
        }

        if (name == StringTable.GetString(13019) && value == StringTable.GetString(13017))
        {
            return true;
        }
        // The final pair decides the result directly: a non-empty value matching none of the
        // listed pairs yields false.
        return name == StringTable.GetString(12964) && value == StringTable.GetString(12983);
    }
}
