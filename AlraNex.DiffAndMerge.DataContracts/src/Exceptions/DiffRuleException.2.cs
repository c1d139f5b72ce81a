using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace AlraNex.DiffAndMerge.DataContracts.Exceptions
{
    /// <summary>
    /// Occurs when any Exception is triggered during an
    /// rule operation or when the rule is not meant to work
    /// in a certain situation.
    /// </summary>
    public class DiffRuleException : BaseElementException
    {
        /// <summary>
        /// The message comes first here but is passed to the base in third position, after guid and
        /// meta info.
        /// </summary>
        public DiffRuleException(string message, string guid, MetaInfo metaInfo) : base(guid, metaInfo, message)
        {
        }


        /// <summary>
        /// Same argument reordering as the constructor above, with the inner exception passed last.
        /// </summary>
        public DiffRuleException(string message, string guid, MetaInfo metaInfo, System.Exception innerException) :
            base(guid, metaInfo, message, innerException)
        {
        }
    }
}
