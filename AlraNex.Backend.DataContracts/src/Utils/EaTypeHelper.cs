/*
 * Maps model elements to their EA and UML type enums, returning a fallback value instead of
 * throwing for missing input. GetEaType goes from the element's owning facade to its model view,
 * reads the intermediate object by the element's id, and asks IntermediateObjectEaExtensions for
 * its type. GetUmlType reads UmlTypeNoRemapping, and GetUmlTypeByString parses an enum name.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Facade;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class EaTypeHelper
    {
        /// <summary>
        /// Returns NONE when the element is null, when its facade is not an IWeltaTroFacade, or
        /// when the model view holds no object with its id.
        /// </summary>
        public static AllEaTypes GetEaType(IModelObject element)
        {
            if (element == null)
            {
                return AllEaTypes.NONE;
            }

            var facade = element.OwningFacade as IWeltaTroFacade;
            if (facade == null)
            {
                return AllEaTypes.NONE;
            }

            // The model view is cast to IModelReader. A view that does not implement it throws
            // InvalidCastException here instead of giving NONE.
            var intermediateObject = ((IModelReader)facade.ModelView).GetObject(element.Identifier.Id);
            if (intermediateObject == null)
            {
                return AllEaTypes.NONE;
            }

            return IntermediateObjectEaExtensions.GetEaType((IReadOnlyIntermediateObject)intermediateObject);
        }

        public static AllUmlTypes GetUmlType(IMyUmlElement element)
        {
            if (element == null)
            {
                return AllUmlTypes.Unknown;
            }

            return element.UmlTypeNoRemapping;
        }

        /// <summary>
        /// Parsing is case-sensitive because ignoreCase is false. A null or unmatched string gives
        /// default, the enum's zero value.
        /// </summary>
        public static AllUmlTypes GetUmlTypeByString(string typeString)
            => System.Enum.TryParse(typeString, false, out AllUmlTypes result) ? result : default;
    }
}
