/*
 * Element exception whose message names the reference the object lacks, e.g. Reference Owner not
 * found on object.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class ReferenceNotFoundException : BaseElementException
    {
        public ReferenceNotFoundException(string referenceName, Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, $"Reference {referenceName} not found on object.") { }
    }
}
