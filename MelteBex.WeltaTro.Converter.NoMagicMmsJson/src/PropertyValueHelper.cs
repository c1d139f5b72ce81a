using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;

internal static class PropertyValueHelper
{
    /// <summary>
    /// Find out the property name in the MmsJson format and read its value. 
    /// Straight forward, but a few special cases
    /// </summary>
    public static string GetCapitalizedValue(ValuePropertyDefinition propertyDefinition, string bagName, IIntermediateObject intermediateOwner, out string mmsName)
    {
        string propertyValue = null;
        // The definition's bag name is what gets mapped; an empty mapped name makes the value "".
        mmsName = PropertyNameMapper.MapPropertyName(propertyDefinition.BagName, bagName);
        if (!string.IsNullOrEmpty(mmsName))
        {
            propertyValue =  intermediateOwner.GetPropertyValue(mmsName, MelteBex.WeltaTro.Adapter.NoMagicMmsJson.PropertyMapping.ReferenceKey);
            // MMS jsonization uses uppercase values where the rest of the frame work uses lower case
            if (_namesToConvertBack.Contains(mmsName))
            {
                // Values of these properties are stored lower-cased, so they are raised here to
                // match MMS JSON; null stays null and turns into "" below.
                propertyValue = propertyValue?.FirstLetterToUpper();
            }
        }
        // Never returns null, so callers cannot tell a missing value from an empty one.
        return propertyValue ?? "";
    }

    public static string GetLowerCaseValue(ModelPropertyValidator.ElementAttribute mmsDefinition, IIntermediateObject intermediateOwner)
    {
        var result = intermediateOwner.GetPropertyValue(mmsDefinition.UmlName, mmsDefinition.UmlNamespace);
        // Membership is tested with the MMS name, while the value is read using the Uml name and
        // namespace.
        if (_namesToConvertBack.Contains(mmsDefinition.MmsName))
        {
            // Unlike GetCapitalizedValue this has no null check and hands back a null value
            // unchanged.
            result = result.FirstLetterToLower();
        }
        return result;
    }

    static List<string> _namesToConvertBack = new List<string>
    {
        "sid",
        "nestingType",
        "associationOrder",
        "association", 
        "append",
        "rootPackage",
        "iD",
        "connectorType"
    };
}
