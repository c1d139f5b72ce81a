/*
 * Binds a caller-supplied mapping string to fixed Polarion-specific names for the base mapping
 * options; only the mapping string varies between instances.
 */
using AlraNex.Connect.Common.Mapping;

namespace MelteBex.WeltaTro.Converter.Polarion
{
    public class PolarionMappingOptions : MappingOptions
    {
        public PolarionMappingOptions(string mappingString)
            : base(
                mappingString,
                "POLARION",
                "PolarionType",
                "polarion_id",
                "CreatedByPolarionConversion",
                "")
        {
        }
    }
}
