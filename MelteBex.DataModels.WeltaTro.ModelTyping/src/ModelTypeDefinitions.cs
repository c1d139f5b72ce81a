/*
 * Builds the UML and SysML definition sets once, on first use of any static member, and merges
 * them into one lookup keyed by interface type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MySysML2;


namespace MelteBex.DataModels.WeltaTro.ModelTyping
{
    public class ModelTypeDefinitions
    {
        private IObjectTypeDefinitions<AllUmlTypes> _uml;
        private IObjectTypeDefinitions<AllSysMLTypes> _sysML;
        private IDictionary<Type, ITypeDefinition> _typeDefinitions;

        public static IObjectTypeDefinitions<AllUmlTypes> Uml { get { return Lazy.Value._uml; } }
        public static IObjectTypeDefinitions<AllSysMLTypes> SysML { get { return Lazy.Value._sysML; } }

        /// <summary>
        /// Matches on each definition's InterfaceType; a type with no registered definition returns
        /// null.
        /// </summary>
        public static ITypeDefinition GetTypeDefinition(Type type)
        {
            if (Lazy.Value._typeDefinitions.TryGetValue(type, out var definition))
            {
                return definition;
            }

            return null;
        }

        private ModelTypeDefinitions()
        {
            _uml = new UmlTypeDefinitions();
            _sysML = new SysMLTypeDefinitions();

            // ToDictionary throws if two definitions share an InterfaceType, which fails the whole
            // initialization.
            _typeDefinitions = _uml.TypeDefinitions.Select(item => item.Value).Union<ITypeDefinition>(_sysML.TypeDefinitions.Select(item => item.Value)).ToDictionary(key => key.InterfaceType);
        }

        /// <summary>
        /// Lazy's default thread-safe mode runs the constructor at most once; if it throws, the
        /// exception is cached and rethrown on every later access.
        /// </summary>
        private static readonly Lazy<ModelTypeDefinitions> Lazy = new Lazy<ModelTypeDefinitions>(() => new ModelTypeDefinitions());
    }
}
