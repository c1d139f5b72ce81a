/*
 * Wraps one intermediate SysML object for conversion. The constructor looks up the target table
 * for the SysML type, records the table and the type on the new object, and collects references
 * plus the identifier returned by ElementIdToEaGuid. BuildTypeLabel and ConvertPropertyBag then
 * work from that state: ConvertPropertyBag turns each mapped property-bag entry into a new
 * intermediate object tied to that identifier.
 */
using System;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion
{
    public class FromSysMLConversionData : ConversionDataBase<AllSysMLTypes>
    {
        private readonly Identifier _guid;
        private readonly bool _isTablePropsysml;

        internal Identifier EaGuid => _guid;
        internal bool IsMappedType => _isTablePropsysml;

        public FromSysMLConversionData(IModelReader sourceRepository, IIntermediateObject originalObject, ConversionOptions options, AllSysMLTypes sysMLType) : base(originalObject, options)
        {

            Table = SysMLTypeRegistry.Default.TableMap[sysMLType];
            New.SetMetaInfo(MetaInfoNames.TableForDstModel, Table.ToInvariantString());

            OutReferences = sourceRepository.GetOutReferences(Original.Identifier).ToList();
            InReferences = sourceRepository.GetInReferences(Original.Identifier).ToList();

            this.ModelObjectType = sysMLType;
            New.SetSysMLType(sysMLType);
            // IsMappedType is true only when the type is in StructuralTypes, and it is fixed once
            // construction finishes.
            _isTablePropsysml = SysMLTypeRegistry.Default.StructuralTypes.Contains(ModelObjectType);

            _guid = sourceRepository.ElementIdToEaGuid(Identifier);
            EaGuid.IsEmpty();
        }

        internal string BuildTypeLabel()
        {
            // Types in SupportedTypes get the secondary prefix and all others the primary one; the
            // type name follows the prefix.
            if (SysMLTypeRegistry.Default.SupportedTypes.Contains(ModelObjectType))
            {
                return $"{SysMLTypeRegistry.SecondaryName}{ModelObjectType}";
            }
            else
            {
                return $"{SysMLTypeRegistry.PrimaryName}{ModelObjectType}";
            }
        }

        internal void ConvertPropertyBag()
        {
            foreach (var propertyBagProp in Original.Object.PropertyBag)
            {   

                // Relevant metaInfo for a more exact identification of imported intermediate properties
                if (!SysMLTypeRegistry.Default.LabelMap.TryGetValue(propertyBagProp.Name, out string metaInfoForPropertyType))
                {
                    continue;
                }

                // Skip empty xOwningComment entries from PropertyBag
                if (propertyBagProp.Name.Equals("xOwningComment", StringComparison.OrdinalIgnoreCase))
                {
                    if(string.IsNullOrEmpty(propertyBagProp.Value))
                        continue;
                }

                string reference = propertyBagProp.Reference;
                string propertyType = propertyBagProp.Name.FirstLetterToLower();
                string propertyValue = propertyBagProp.Value;

                // Each kept entry produces one object owned through _guid.Id, with the entry
                // name's first letter lower-cased as its property type.
                AddToReturn(SysMLToEaDbConverter.CreateIntermediateObject(reference, _guid.Id, propertyType, metaInfoForPropertyType, propertyValue, null, null, null, StringTable.ResolveString(53114), null));
            }
        }
    }
}
