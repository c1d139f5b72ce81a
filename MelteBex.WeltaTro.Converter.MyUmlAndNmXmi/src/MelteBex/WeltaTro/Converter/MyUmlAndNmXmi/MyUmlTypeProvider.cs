/*
 * Works out which UML meta type an intermediate object stands for and fills its property bag with
 * the UML property definitions for that type. ResolveUmlType picks the type from an info tag or
 * the object's NoMagic XMI type, stores it on the meta info, then calls AddMyUmlProperties.
 * Failures are logged at debug level and never thrown to the caller.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.NoMagicXmi;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndNmXmi.Extensions;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi;

public static class MyUmlTypeProvider
{
    private static readonly ILogger Logger = LogManager.CreateLogger<IntermediateObjectBuilder>();

    public static void AddMyUmlProperties(this IntermediateObjectBuilder objectBuilder)
    {
        // The type text is the key for the UML property definition lookup below.
        string metaTypeText = objectBuilder.GetUmlType().ToString();
        IEnumerable<IValuePropertyDefinition> list = DataModels.WeltaTro.ModelTyping.ModelTypeDefinitions.Uml.GetPropertyDefinitions(metaTypeText, true);
        foreach (IValuePropertyDefinition definition in list)
        {
            // Each definition adds or updates an entry under its bag name and namespace, using the
            // definition's default value.
            objectBuilder.AddOrUpdateProperty(definition.BagName, definition.Namespace, definition.Default);
        }
    }

    internal static AllUmlTypes ResolveUmlType(this IntermediateObjectBuilder objectBuilder)
    {
        // This sentinel is returned when the info tag lookup or the XMI type mapping throws.
        AllUmlTypes ret = AllUmlTypes.__Initialization_does_not_exist;
        MetaInfoBuilder builder = objectBuilder.MetaInfo;
        try
        {
            if (builder.GetInfoTag("UseAttributeAutoUml") == "attribute")
            {
                ret = AllUmlTypes.Attribute;
            }
            else
            {
                AllNmXmiTypes nmXmiType = objectBuilder.ToNmXmiType();
                // A same-named member maps directly. If TryParse fails and none of the three cases
                // below match, ret holds default(AllUmlTypes), not the sentinel.
                if (Enum.TryParse(nmXmiType.ToInvariantString(), out ret) == false)
                {
                    switch (nmXmiType)
                    {

                        case AllNmXmiTypes.Operation: 
                            ret = AllUmlTypes.UmlOperation;
                            break;

                        case AllNmXmiTypes.Use: 
                            ret = AllUmlTypes.UmlUseCase;
                            break;

                        case AllNmXmiTypes.Parameter: 
                            ret = AllUmlTypes.UmlParameter;
                            break;

                    }
                }
            }
            builder.SetUmlType(ret);
            // If adding properties throws, the type has already been stored and is still returned.
            objectBuilder.AddMyUmlProperties();
        }
        catch (Exception ex1)
        {
            // The wrapped exception carries the object's identifier and meta info for the debug
            // log.
            ConverterElementException ex = new ConverterElementException("", objectBuilder.Identifier, builder.ToMetaInfo(), ex1);
            Logger.LogDebug(ex, ex.Message);
        }
        return ret;
    }
}
