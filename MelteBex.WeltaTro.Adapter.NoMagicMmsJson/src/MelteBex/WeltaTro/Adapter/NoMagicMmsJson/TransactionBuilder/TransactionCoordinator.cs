/*
 * Sends both selective views through the converter factory into the base coordinator, and
 * contributes no identical-element matches. Write drops identifiers whose Id starts with a table
 * prefix, which is compared ordinally. It prepares tasks for the remaining identifiers and passes
 * all of them, with the current source repository, to the writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ModelViews;

namespace MelteBex.WeltaTro.Adapter.NoMagicMmsJson.TransactionBuilder
{
    public class TransactionCoordinator : TransactionCoordinatorBase
    {
        private readonly Writer writer;

        /// <summary>
        /// The factory is called twice, first for the from view and then for the to view.
        /// </summary>
        public TransactionCoordinator(ReadOnlySelectiveView fromSourceView,
                                      ReadOnlySelectiveView toSourceView,
                                      Func<IModelReader, IModelReader> converterFactory,
                                      Writer writer)
          : base(converterFactory(fromSourceView),
                 converterFactory(toSourceView))
        {
            this.writer = writer;
        }

        public override ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options)
        {
            // The set that Prepare returns through its out parameter is discarded.
            IWriteTaskCollection collection = Prepare(identifiers.Where(identifier => !identifier.Id.StartsWith(StringTable.GetString(15342), StringComparison.Ordinal)).ToList(), out ISet<Identifier> _);
            writer.WriteTasks(collection.AllTasks, options, SourceRepositoryCurrent);
            // Always empty, whatever was written.
            return new HashSet<Identifier>();
        }

        protected override IEnumerable<IIntermediateObject> DetectIdenticalElements(
            List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates,
            List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates)
        {
            return Enumerable.Empty<IIntermediateObject>();
        }

    }
}
