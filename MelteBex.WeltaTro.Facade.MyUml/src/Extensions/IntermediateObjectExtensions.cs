/*
 * Looks up the default name of an intermediate object through the UML property definition "Name"
 * in "UmlPropertyDefinitions". That definition is resolved lazily, once, into static fields that
 * both TryGetName overloads share.
 */
using System;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Extensions
{
    public static class IntermediateObjectExtensions
    {
        /// <summary>
        /// Stays null if the lookup threw or found nothing; both overloads then return null.
        /// </summary>
        private static IValuePropertyDefinition _nameDefinition;
        /// <summary>
        /// Marks that a lookup has been tried, whether it succeeded or not, so a failed lookup is
        /// not repeated.
        /// </summary>
        private static bool _nameDefinitionResolved;

        private static void EnsureNameDefinition()
        {
            if (_nameDefinitionResolved)
                return;
            try
            {
                _nameDefinition = DataModels.WeltaTro.ModelTyping.ModelTypeDefinitions.Uml.GetPropertyDefinition("Name",
                    "UmlPropertyDefinitions", false);
            }
            catch (Exception)
            {
                // ignore
            }

            // Set even after an exception, so later calls skip the try block and keep the null
            // definition.
            _nameDefinitionResolved = true;
        }

        /// <summary>
        /// Returns the default name of the element (if defined in the UML property definitions)
        /// </summary>
        public static string TryGetName(this IReadOnlyIntermediateObject obj)
        {
            EnsureNameDefinition();
            if (_nameDefinition == null)
                return null;
            // Reads the property from the definition's bag name and namespace, using the
            // definition's own default when the object lacks the property.
            return obj.GetPropertyValue(_nameDefinition.BagName, _nameDefinition.Namespace, _nameDefinition.Default);
        }

        /// <summary>
        /// Returns the specified default value (e.g. when the name is no property)
        /// </summary>
        public static string TryGetName(this IReadOnlyIntermediateObject obj, string overrideDefault)
        {
	        EnsureNameDefinition();
	        // When no definition exists, the result is null and not overrideDefault; the override
	        // only replaces the definition's default.
	        if (_nameDefinition == null)
		        return null;
	        return obj.GetPropertyValue(_nameDefinition.BagName, _nameDefinition.Namespace, overrideDefault);
        }
    }
}
