/*
 * Gathers the reflected definition of one model interface: its type, UML kind, abstractness and
 * interfaces. It also holds the value and reference property definitions that same-assembly code
 * adds through the internal Add overloads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelteBex.DataModels.MyUml.Definitions
{
   // ReSharper disable once UnusedAutoPropertyAccessor.Global
   [DebuggerDisplay("{ObjectDisplay,nq}")]
   public class UmlTypeDefinition
   {
      /// <summary>
      /// The public Properties and References views expose these lists themselves, not copies, so
      /// later Add calls show up in sequences obtained earlier, and adding while one is being
      /// enumerated makes List throw.
      /// </summary>
      private readonly List<ReferencePropertyDefinition> references = new List<ReferencePropertyDefinition>();
      private readonly List<ValuePropertyDefinition> properties = new List<ValuePropertyDefinition>();
      public Type InterfaceType { get; internal set; }
      public MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get; internal set; }
      public bool IsAbstract { get; internal set; }
      public bool IsUmlExtension { get; internal set; }
      public IEnumerable<Type> DirectInterfaces { get; internal set; }
      public IEnumerable<Type> ImplementedInterfaces { get; internal set; }
      public IEnumerable<ValuePropertyDefinition> Properties => properties;
      public IEnumerable<ReferencePropertyDefinition> References => references;

      internal void Add(IEnumerable<ValuePropertyDefinition> props) => properties.AddRange(props);
      internal void Add(IEnumerable<ReferencePropertyDefinition> refs) => references.AddRange(refs);
      internal void Add(ValuePropertyDefinition propertyDefinition) => properties.Add(propertyDefinition);
      internal void Add(ReferencePropertyDefinition referencePropertyDefinition) => references.Add(referencePropertyDefinition);

      /// <summary>
      /// IsAbstract is appended as True or False right after the bracketed UmlType, with no
      /// separator.
      /// </summary>
      string ObjectDisplay => $"{InterfaceType?.Name}[{UmlType}]{IsAbstract}";
      public override string ToString() => ObjectDisplay;
   }
}
