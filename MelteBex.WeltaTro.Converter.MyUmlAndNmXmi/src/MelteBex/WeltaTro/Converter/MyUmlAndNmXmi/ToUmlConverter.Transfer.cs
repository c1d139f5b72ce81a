using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi
{
    public partial class ToUmlConverter
    {
        /// <summary>Property group NoMagicXmiReader stores every attribute under.</summary>
        private const string NmXmiPropertyGroup = "nmXmiPropertyValue";

        /// <summary>Reader reference groups that name the owner.</summary>
        private static readonly HashSet<string> OwnerGroups = new HashSet<string> { "generic", "owningPackage" };

        /// <summary>
        /// One read object becomes one MyUml object: its UML type follows the NoMagic type, each
        /// value property of that type takes the read attribute of the same name (first letter
        /// lower case, e.g. Name from "name"), the other attributes are kept as tags. Its out
        /// references are kept, the owner reference under the model's owner group.
        /// </summary>
        private IEnumerable<IIntermediateElement> TransferIntermediateObject(IIntermediateObject source)
        {
            var builder = new IntermediateObjectBuilder(source.MetaInfo.ToBuilder(), GetNewIdentifierBasedOnOld(source.Identifier));
            var umlType = builder.MapUmlTypes();
            var handled = new HashSet<string>();
            foreach (var definition in MyUmlDefinition.GetPropertyDefinitions(umlType.ToStringFast()))
            {
                var name = definition.BagName.FirstLetterToLower();
                var value = source.GetPropertyValue(name, NmXmiPropertyGroup);
                if (value != null && handled.Add(name))
                {
                    // The facade reads it in the empty namespace (as the EA reader stores it), so the
                    // default MapUmlTypes put under the definition's namespace gives way.
                    builder.RemoveProperty(definition.BagName, definition.Namespace);
                    builder.AddOrUpdateProperty(definition.BagName, string.Empty, value);
                }
            }

            foreach (var property in source.PropertyBag.Where(p => !handled.Contains(p.Name) && !string.IsNullOrEmpty(p.Value)))
            {
                builder.AddOrUpdateTag(property.Name, property.Value);
            }

            var result = new List<IIntermediateElement>(SourceRepository.GetOutReferences(source.Identifier)
                .Select(r => new IntermediateReference(builder.Identifier, GetNewIdentifierBasedOnOld(r.Target),
                    OwnerGroups.Contains(r.GroupName) ? Consts.IN_OUT_REF_NAME : r.GroupName)));
            result.Add(builder.ToIntermediateObject());
            return result;
        }
    }
}
