/*
 * Holds the reflected description of one property of a model type: its name, the bag it belongs
 * to, its declaring and value types, its constraints and whether it is a collection;
 * ValuePropertyDefinition and ReferencePropertyDefinition build on it.
 */
using System;
using System.Diagnostics;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.DataModels.MyUml.Definitions
{
   // ReSharper disable once UnusedAutoPropertyAccessor.Global
   [DebuggerDisplay("{Name,nq} ({Type.Name,nq})")]
   public class BasePropertyDefinition
   {
      public bool IsEnumerable { get; internal set; }
      public string Name { get; internal set; }
      public string BagName { get; internal set; }
      public Type Type { get; internal set; }
      public Type DeclaringType { get; internal set; }
      public ConstraintDefinition Constraints { get; internal set; }

      /// <summary>
      /// Only assigns the arguments, with no validation, so null names, types or constraints are
      /// stored as given.
      /// </summary>
      public BasePropertyDefinition(string bagName, string name, Type declaringType, Type type, ConstraintDefinition constraints, bool isEnumerable)
      {
         Name = name;
         BagName = bagName;
         DeclaringType = declaringType;
         Constraints = constraints;
         Type = type;
         IsEnumerable = isEnumerable;
      }
   }
}
