/*
 * Chooses a UML type for an intermediate object from its XMI type, records it in the object's meta
 * info, and then fills in default property values for that type. MapUmlTypes is the entry point.
 * It stores the chosen type before calling AddMyUmlProperties, which reads that same type back to
 * find its property definitions. Any failure during mapping is logged at debug level and never
 * rethrown.
 */
using System;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.NoMagicXmi;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Converter.MyUmlAndNmXmi.Extensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;
using NLog;

namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi;

public static class MyUmlTypeProvider
{
    private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    public static void AddMyUmlProperties(this IntermediateObjectBuilder objectBuilder)
    {
        // The definitions are looked up by the UML type set just before (MapUmlTypes).
        string infoTag = objectBuilder.MetaInfo.GetUmlTypeString();
        // The second argument is passed as true for every lookup made here.
        foreach (ValuePropertyDefinition property in MyUmlDefinition.GetPropertyDefinitions(infoTag, true))
        {
            objectBuilder.AddOrUpdateProperty(property.BagName, property.Namespace, property.Default);
        }
    }

    internal static AllUmlTypes MapUmlTypes(this IntermediateObjectBuilder objectBuilder)
    {
        AllNmXmiTypes nmXmiType = default;
        AllUmlTypes umlType = default;
        var metaInfoBuilder = objectBuilder.MetaInfo;
        try
        {
            // When this tag holds exactly "true", the XMI type is not consulted at all and the
            // object is treated as a Property.
            var useAutoUml = metaInfoBuilder.GetInfoTag("UseAttributeAutoUml");
            if (useAutoUml == "true")
            {
                umlType = AllUmlTypes.Property;
            }
            else
            {
                nmXmiType = objectBuilder.GetNmXmiTypeOrDefault();
                // An XMI type whose text also parses as an AllUmlTypes value carries over
                // unchanged. The switch below handles only the types that fail to parse.
                if (!Enum.TryParse(StringExtensions.ToInvariantString(nmXmiType), out umlType))
                {
                    switch (nmXmiType)
                    {
                        case AllNmXmiTypes.Actor:
                            {
                                umlType = AllUmlTypes.Lifeline;
                                break;
                            }
                        case AllNmXmiTypes.InformationFlow:
                            {
                                umlType = AllUmlTypes.InformationFlow;
                                break;
                            }
                        case AllNmXmiTypes.InformationItem:
                            {
                                umlType = AllUmlTypes.SignalEvent;
                                break;
                            }
                        // Unmatched XMI types leave umlType at default(AllUmlTypes), and that
                        // value is still stored and returned.
                        default:
                            {
                                break;
                            }
                    }
                }
            }

            // This must run before AddMyUmlProperties, because that method reads the type string
            // set here.
            metaInfoBuilder.SetUmlType(umlType);
            objectBuilder.AddMyUmlProperties();
        }
        catch (Exception ex)
        {
            // The exception is swallowed, so the method still returns whatever umlType held when
            // the failure happened.
            Logger.Debug(new ConverterElementException("", objectBuilder.Identifier, metaInfoBuilder.ToMetaInfo(), ex));
        }

        return umlType;
    }
}
