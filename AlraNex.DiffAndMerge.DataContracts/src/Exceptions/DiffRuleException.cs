/*
 * Exception for a diff rule failure tied to an element; message, element id and MetaInfo go to
 * BaseElementException in id, MetaInfo, message order.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace AlraNex.DiffAndMerge.DataContracts.Exceptions
{
    public class DiffRuleException : BaseElementException
    {
        public DiffRuleException(string message, string guid, MetaInfo metaInfo)
            : base(guid, metaInfo, message)
        {
        }

        public DiffRuleException(string message, string guid, MetaInfo metaInfo, System.Exception innerException)
            : base(guid, metaInfo, message, innerException)
        {
        }
    }
}
