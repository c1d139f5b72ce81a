using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class AnnotationDiffRule : AbstractDiffRule<IMyAnnotation>
    {
        public AnnotationDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("AnnotatingElement", "We don't diff derived properties");
            // This is the only compared link. The annotated element is diffed on the Annotation,
            // while the annotating element and the owner links are ignored.
            AddPropertyDiff("AnnotatedElement", x => x.AnnotatedElement);
            IgnoreProperty("OwningAnnotatedElement", "We don't diff derived properties");
            IgnoreProperty("OwningAnnotatingElement", "We don't diff derived properties");
            IgnoreProperty("OwnedAnnotatingElement", "We don't diff derived properties");
        }
    }
}
