/*
 * Reads the model source configuration's option string and turns its "MS" entry into a
 * ModelSources value; a missing or unparsable entry yields the enum's default value.
 */
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.Implementation.Configuration;

namespace AlraNex.Backend.Implementation.Utils;

public static class AppConfigHelper
{
    public static ModelSources ReadAllowedModelSources()
    {
        var options = AlraNexConfigurationSection.Instance.ModelSourceConfiguration.Options;
        return LicenseOptionsParser.Parse(options)
                                   .GetAsEnum<ModelSources>("MS");
    }
}
