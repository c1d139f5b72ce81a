/*
 * Describes one model type, keyed by a value of the enum T, together with the interface that
 * represents it, its abstract and extension flags, the interfaces it declares or implements, and
 * the value and reference property definitions collected for it. The two lists are private and
 * only grow through the Add methods, and callers read them back as interface-typed sequences.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    [DebuggerDisplay("{ObjectDisplay,nq}")]
    public class TypeDefinition<T> : ISpecificTypeDefinition<T>, ITypeDefinition where T : Enum
    {
        private readonly List<ReferencePropertyDefinition> _references = new List<ReferencePropertyDefinition>();

        private readonly List<ValuePropertyDefinition> _properties = new List<ValuePropertyDefinition>();

        public Type InterfaceType { get; set; }

        public T Type { get; set; }

        public bool IsAbstract { get; set; }

        public bool IsExtension { get; set; }

        public IEnumerable<Type> DirectInterfaces { get; set; }
        public IEnumerable<Type> ImplementedInterfaces { get; set; }

        public IEnumerable<IValuePropertyDefinition> Properties => _properties;

        public IEnumerable<IReferencePropertyDefinition> References => _references;

        /// <summary>
        /// Only ValuePropertyDefinition instances are kept and other implementations of the
        /// interface are skipped; a null sequence makes OfType throw.
        /// </summary>
        public void AddProperties(IEnumerable<IValuePropertyDefinition> items)
        {
            _properties.AddRange(items.OfType<ValuePropertyDefinition>());
        }

        /// <summary>
        /// Filters references the same way AddProperties filters values.
        /// </summary>
        public void AddReferences(IEnumerable<IReferencePropertyDefinition> items)
        {
            _references.AddRange(items.OfType<ReferencePropertyDefinition>());
        }

        public void AddProperty(ValuePropertyDefinition item)
        {
            _properties.Add(item);
        }

        public void AddReference(ReferencePropertyDefinition item)
        {
            _references.Add(item);
        }

        [Obfuscation(Feature = "renaming", Exclude = true)]
        string ObjectDisplay
        {
            get { return $"{InterfaceType?.Name}, UmlType:{Type}, IsAbstract:{IsAbstract}"; }
        }

        public override string ToString()
        {
            return ObjectDisplay;
        }
    }
}
