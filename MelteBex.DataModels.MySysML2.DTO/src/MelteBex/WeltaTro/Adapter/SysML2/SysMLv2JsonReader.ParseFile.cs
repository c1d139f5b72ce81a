using System.IO;
using MelteBex.DataModels.MySysML2.DTO;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.SysML2;

public partial class SysMLv2JsonReader
{
    /// <summary>
    /// Reads the DTO array of the file into the model store: one object per element (SysML type
    /// from the DTO class name, values under the type definition's namespace, references as ids
    /// under "ID"), an owner reference to the owning relationship (for relationships: the owning
    /// related element), and every element without an owner in the file as a root.
    /// </summary>
    private async Task ParseFile()
    {
        var dtos = new List<IDtoBase>();
        await using (var stream = File.OpenRead(_pathToSysMLJson))
        {
            await foreach (var dto in SysmlStreamReadWrite.ReadElementsAsync(stream))
            {
                dtos.Add(dto);
            }
        }

        var ids = dtos.Select(dto => GetElementId(dto) ?? GetIdentityId(dto.GetType(), dto)).ToList();
        var known = ids.Where(id => id != null).ToHashSet();
        for (int i = 0; i < dtos.Count; i++)
        {
            var dto = dtos[i];
            var id = ids[i];
            if (id == null)
            {
                Logger.LogWarning($"Skipping {dto.GetType().Name} without element id");
                continue;
            }

            var dtoType = dto.GetType();
            var typeName = dtoType.Name.StartsWith("Dto") ? dtoType.Name.Substring(3) : dtoType.Name;
            var builder = new IntermediateObjectBuilder((Identifier)id);
            builder.MetaInfo.SetSysMLType(typeName);
            foreach (var property in PropertyEnumerableAccessor.GetProperties(dtoType))
            {
                var value = PropertyEnumerableAccessor.GetGetter(dtoType, property.Name)(dto);
                var text = FormatAttributeValue(value);
                if (string.IsNullOrEmpty(text)) continue;
                var ns = value is Identity or IEnumerable<Identity>
                    ? "ID"
                    : ModelTypeDefinitions.SysML.GetPropertyDefinition(typeName, property.Name)?.Namespace ?? "MySysML";
                builder.AddOrUpdateProperty(property.Name, ns, text);
            }
            ModelStore.AddOrUpdate(builder.ToIntermediateObject());

            var owner = GetId(PropertyEnumerableAccessor.GetGetter(dtoType, "OwningRelationship")(dto) as Identity)
                        ?? GetId(PropertyEnumerableAccessor.GetGetter(dtoType, "OwningRelatedElement")(dto) as Identity);
            if (owner != null && known.Contains(owner))
            {
                ModelStore.AddReference(new IntermediateReference((Identifier)id, (Identifier)owner, Consts.IN_OUT_REF_NAME));
            }
            else
            {
                _identifiers.Add((Identifier)id);
            }
        }
        Logger.LogInformation($"Read {ModelStore.ElementCount} elements, {_identifiers.Count} roots from {_pathToSysMLJson}");
    }
}
