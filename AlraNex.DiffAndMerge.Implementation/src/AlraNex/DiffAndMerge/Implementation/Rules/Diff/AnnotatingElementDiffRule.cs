using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// All four annotation links are ignored here. AnnotatedElement is compared by the Annotation
    /// rule instead, so a change to it is reported once, there.
    /// </summary>
    internal sealed class AnnotatingElementDiffRule : AbstractDiffRule<IMyAnnotatingElement>
    {
        public AnnotatingElementDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("AnnotatedElement", "We don't diff derived properties");
            IgnoreProperty("OwnedAnnotatingRelationship", "We don't diff derived properties");
            IgnoreProperty("OwningAnnotatingRelationship", "We don't diff derived properties");
            IgnoreProperty("Annotation", "We don't diff derived properties");
        }
    }
}
