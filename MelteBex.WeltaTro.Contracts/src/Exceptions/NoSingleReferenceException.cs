/*
 * Element exception for a reference that must resolve to exactly one target; the reference name is
 * inserted into the fixed message.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class NoSingleReferenceException : BaseElementException
    {
        public NoSingleReferenceException(string referenceName, Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, $"Unable to evaluate {referenceName}, must be exactly one.") { }
    }
}
