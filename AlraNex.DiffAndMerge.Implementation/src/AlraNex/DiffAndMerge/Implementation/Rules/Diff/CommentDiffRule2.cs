using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class CommentDiffRule2 : AbstractDiffRule<IMyComment>
    {
        public CommentDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // Both Locale and Body are compared, and no property of a comment is ignored here.
            AddPropertyDiff("Locale", x => x.Locale);
            AddPropertyDiff("Body", x => x.Body);
        }
    }
}
