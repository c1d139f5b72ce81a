/*
 * Builds its message from the reference name and the referencing identifier string, e.g. names R
 * and G give Reference R has been targeted twice by G.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class DuplicateReferenceException : BaseElementException
    {
        public DuplicateReferenceException(string referenceName, string referenceGuid, Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, $"Reference {referenceName} has been targeted twice by {referenceGuid}.") { }
    }
}
