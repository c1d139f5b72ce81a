/*
 * Renders model comparisons, integrity errors, ownership trees and ownerless elements as text for
 * debugging, sending every line through one private WriteLine whose target is fixed when the
 * helper is constructed. The constructor chooses the target: a file kept open for the helper's
 * lifetime, the debug logger (falling back to console when Debug is off), the console, or nothing.
 * Each print method builds its text, writes it and then flushes the file writer when one exists.
 * Dispose closes that writer. PrintDifferences also returns the identifiers for which it reported
 * a difference.
 */
using System.Text;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Concrete;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Tools;
using Microsoft.Extensions.Logging;
using NUnit.Framework;

namespace MelteBex.WeltaTro.Debugging;

public class DebugHelper : IDisposable
{
    public enum OutputTo
    {
        Null = 0,
        Console = 1,
        File = 2,
        LoggerDebug = 3
    }

    /// <summary>
    /// Shared by all instances; its Debug-level setting decides at construction whether LoggerDebug
    /// mode is kept or replaced by Console.
    /// </summary>
    private static readonly ILogger Logger = LogManager.CreateLogger<DebugHelper>();

    /// <summary>
    /// Only assigned in File mode; in every other mode it stays null, hence the null-conditional
    /// Flush and Dispose calls.
    /// </summary>
    private readonly StreamWriter _writer;
    /// <summary>
    /// Can differ from the constructor argument, because LoggerDebug is downgraded to Console when
    /// Debug logging is disabled.
    /// </summary>
    private readonly OutputTo redirectOutputTo;

    public DebugHelper(OutputTo redirectOutputTo = OutputTo.Console, string fileToUse = null)
    {
        this.redirectOutputTo = redirectOutputTo;
        switch (redirectOutputTo)
        {
            case OutputTo.File:

                // Without an explicit path the log goes to the NUnit test directory, named after
                // the current test with invalid file-name characters removed by splitting on them
                // and rejoining; for example a test named "Check(a/b)" writes
                // "Check(ab).debuglog.txt".
                var logPath = !String.IsNullOrEmpty(fileToUse)
                    ? fileToUse
                    : Path.Combine(TestContext.CurrentContext.TestDirectory,
                        string.Concat(TestContext.CurrentContext.Test.Name.Split(Path.GetInvalidFileNameChars()))
                        + ".debuglog.txt");
                // FileMode.Create truncates an existing log from an earlier run, and
                // FileShare.Read lets the file be read while this helper still holds it open.
                _writer = new StreamWriter(File.Open(logPath, FileMode.Create, FileAccess.Write, FileShare.Read));
                break;
            case OutputTo.LoggerDebug:
                // Without this switch, LogDebug calls would be dropped silently and the helper
                // would print nothing.
                if (!Logger.IsEnabled(LogLevel.Debug))
                {
                    Console.WriteLine("DebugHelper is added to an Entrypoint (Console App or Test Method), but the LoggingSetup is not including the Debug-Level. Switching to console... Current Setup: " + Logger.ToString());
                    this.redirectOutputTo = OutputTo.Console;
                }
                else
                {
                    Console.WriteLine("DebugHelper writes to the Debug-Level of the Logger. Current Setup: " + Logger.ToString());
                }
                break;
            case OutputTo.Null:
                Console.WriteLine("DebugHelper initialized with OutputTo.Null: No logging is performed.");
                break;
            case OutputTo.Console:
            default:
                // no init required
                break;
        }
    }

    public void Dispose()
    {
        _writer?.Dispose();
    }

    /// <summary>
    /// Lets the repository compute which identifiers differ between the two views, then reports on
    /// exactly that set.
    /// </summary>
    public IEnumerable<Identifier> PrintDifferences(IIntermediateRepository repository, IModelView v1, IModelView v2,
        Func<IntermediateProperty, bool> propertyFilter,
        Func<IIntermediateTag, bool> tagFilter,
        Func<IntermediateReference, bool> referenceFilter)
    {
        var ids = repository.Diff(v1, v2);
        return PrintDifferences(ids, v1, v2, propertyFilter, tagFilter, referenceFilter);
    }

    public IEnumerable<Identifier> PrintDifferences(HashSet<Identifier> idsToProcess, IModelReader v1, IModelReader v2,
        Func<IntermediateProperty, bool> propertyFilter,
        Func<IIntermediateTag, bool> tagFilter,
        Func<IntermediateReference, bool> referenceFilter,
        Func<IIntermediateObject, string> objectAdditionalInfo = null)
    {
        // By default each reported object is labelled with its UML type name.
        if (objectAdditionalInfo == null)
        {
            objectAdditionalInfo = _ => _.GetUmlType().ToStringFast();
        }

        // Property and tag changes are computed once for the whole set; they are consulted only
        // for identifiers whose objects exist on both sides but are not equal.
        var theDiff = DiffGenerator.Compare(idsToProcess, v1, v2, propertyFilter, tagFilter);
        var builder = new StringBuilder();
        var diffDetailsBuilder = new StringBuilder();
        // Collects identifiers with nothing to report; the method returns the complement of this
        // list.
        var idThatSuccessfullyFound = new List<Identifier>();

        foreach (var id in idsToProcess)
        {
            // References are fetched for every identifier but only compared when the two objects
            // are equal.
            var refs1 = v1.GetOutReferences(id).ToList();
            var refs2 = v2.GetOutReferences(id).ToList();

            var oldObject = v1.GetObject(id);
            var newObject = v2.GetObject(id);

            // object.Equals also treats two nulls as equal, so an identifier missing from both
            // views falls through to the reference comparison.
            if (!object.Equals(oldObject, newObject))
            {
                if (newObject is null)
                {
                    builder.Append(oldObject.Identifier).Append(" | ").Append(objectAdditionalInfo(oldObject)).Append(" -> ").Append("not existing")
                        .AppendLine();
                }
                else if (oldObject is null)
                {
                    builder.Append("not existing").Append(" | ").Append(objectAdditionalInfo(newObject)).Append(" -> ").Append(" - ")
                        .Append(newObject.Identifier).AppendLine();
                }
                else
                {
                    if (theDiff.Entries.TryGetValue(id, out var change))
                    {
                        // A difference with an old value counts as the removed side and one with a
                        // new value as the added side, so a changed tag carrying both values
                        // appears in both lists.
                        var onlyInRemoved = change.TagDifferences?.Where(_ => _.OldValue is not null).ToList();

                        var onlyInAdded = change.TagDifferences?.Where(_ => _.Value is not null).ToList();
                        // True when at least one tag difference carries a value on either side.
                        var onlyTagChanged = (onlyInRemoved is not null && onlyInRemoved.Count > 0) ||
                                             (onlyInAdded is not null && onlyInAdded.Count > 0);

                        var onlyInRemovedProps = change.PropertyDifferences?.Where(_ => _.OldValue is not null).ToList();

                        var onlyInAddedProps = change.PropertyDifferences?.Where(_ => _.Value is not null).ToList();
                        var onlyPropChanged = (onlyInRemovedProps is not null && onlyInRemovedProps.Count > 0) ||
                                             (onlyInAddedProps is not null && onlyInAddedProps.Count > 0);

                        // Both flags are already computed, so the non-short-circuit operator only
                        // combines them.
                        if (onlyTagChanged | onlyPropChanged)
                        {
                            // Produces one line such as "X | Class -> Changed Properties: Name = a
                            // <-> Name = b", with old values left of the arrow and new values
                            // right of it, tags after the properties on each side.
                            builder.Append(oldObject.Identifier).Append(" | ").Append(objectAdditionalInfo(oldObject)).Append(" -> ")
                                .Append("Changed Properties: ");

                            if (onlyInRemovedProps is not null && onlyInRemovedProps.Count > 0)
                            {
                                builder.Append(string.Join(" ###### ", onlyInRemovedProps.Select(_ => $"{_.Name} = {_.OldValue}")));
                            }
                            if (onlyInRemoved is not null && onlyInRemoved.Count > 0)
                            {
                                builder.Append(" Tags: ").Append(string.Join(", ", onlyInRemoved.Select(_ => $"{_.Name} = {_.OldValue}")));
                            }
                            builder.Append(" <-> ");
                            if (onlyInAddedProps is not null && onlyInAddedProps.Count > 0)
                            {
                                builder.Append(string.Join(" ###### ", onlyInAddedProps.Select(_ => $"{_.Name} = {_.Value}")));
                            }
                            if (onlyInAdded is not null && onlyInAdded.Count > 0)
                            {
                                builder.Append(" Tags: ").Append(string.Join(", ", onlyInAdded.Select(_ => $"{_.Name} = {_.Value}")));
                            }
                            builder.AppendLine();
                        }
                        else
                        {
                            // The objects differ, yet no property or tag difference carries a
                            // value, so the identifier is treated as unchanged.
                            idThatSuccessfullyFound.Add(id);
                        }
                    }
                    else
                    {
                        // An identifier the diff has no entry for is also treated as unchanged.
                        idThatSuccessfullyFound.Add(id);
                    }
                }
            }
            else if (!refs1.Where(referenceFilter).SequenceEqual(refs2.Where(referenceFilter)))
            {
                // Except is a set difference, so duplicates collapse and a pure reordering yields
                // two empty lists on this line.
                var onlyInRemoved =  refs1.Except(refs2).ToList();

                var onlyInAdded = refs2.Except(refs1).ToList();
                // This branch needs oldObject and newObject to be equal, so oldObject is null only
                // when both are null.
                diffDetailsBuilder.Append(oldObject?.Identifier ?? newObject?.Identifier).Append(" -> ")
                    .Append(string.Join(",", onlyInRemoved)).Append(" <-> ")
                    .Append(string.Join(",", onlyInAdded)).AppendLine();
            }
            else
            {
                idThatSuccessfullyFound.Add(id);
            }
        }

        // In Null mode the text is still built and the identifiers are still returned; only the
        // writing is skipped.
        if (this.redirectOutputTo != OutputTo.Null)
        {
            WriteLine("Changed Properties per object (elements where only references changed are removed)");
            WriteLine(builder.ToString());
            WriteLine("Diff Details");
            WriteLine(diffDetailsBuilder.ToString());
            WriteLine("--------------------------------");
            _writer?.Flush();
        }
        // The result is lazy and free of duplicates; it is evaluated only when the caller
        // enumerates it.
        return idsToProcess.Except(idThatSuccessfullyFound);
    }

    public void PrintIntegrityViolations(IModelReader model)
    {
        if (this.redirectOutputTo == OutputTo.Null)
        {
            return;
        }

        // Errors are only fetched when there is somewhere to write them.
        var modelErrors = model.GetModelErrors();
        WriteLine("------------------------ Integrity Violations ---------------------------------");
        WriteLine(modelErrors.GetReadableString());
        WriteLine("--------------------------------");
        _writer?.Flush();
    }

    public void PrintHierarchy(IModelReader model, string caption = null,
        Func<IntermediateReference, bool> referenceFilter = null)
    {
        if (this.redirectOutputTo == OutputTo.Null)
        {
            return;
        }

        if (referenceFilter == null)
        {
            referenceFilter = i => true;
        }

        // The reference-data, lost-and-found and version roots are left out, so only the model's
        // own root elements are walked.
        var relevantRootElements =
            model.GetRootIdentifiers().
                Where(i => i != ReferenceData.Instance.Root &&
                           i != LostAndFound.Instance.Root &&
                           i != MtmVersion.Instance.Identifier).ToList();

        if (!String.IsNullOrEmpty(caption))
        {
            WriteLine("------------------------ Caption -------------------------");
            WriteLine(caption);
        }
        WriteLine("-------------------- Elements with children ---------------------------------");

        foreach (var intermediateObject in relevantRootElements)
        {
            PrintElementAndChildren(model, intermediateObject);
        }

        WriteLine("-------------------------- Unhandled References ------------------------------------");
        // Lists every distinct cached reference that passes the filter, joined with no separator.
        WriteLine(string.Join("",
            model.CachedElements().OfType<IntermediateReference>().Distinct().Where(referenceFilter)));
        WriteLine("##############################################################################");

        _writer?.Flush();
    }


    public void PrintElementsWithoutOwner(IModelReader model)
    {
        if (this.redirectOutputTo == OutputTo.Null)
        {
            return;
        }

        // Unlike PrintHierarchy, this keeps every root identifier, including the reference-data,
        // lost-and-found and version roots.
        var rootElements = model.GetRootIdentifiers().ToList();

        WriteLine("------------------------ Orphaned Elements (not owned) ---------------------------------");

        foreach (var intermediateObject in rootElements)
        {
            WriteLine(WriteElementWithProperties(model, intermediateObject));
        }
        WriteLine("####################################################################################");

        _writer?.Flush();
    }

    /// <summary>
    /// Builds one line for an element, prefixed by the given tabs for indentation; an identifier
    /// with no object yields a "Found nothing" line instead of failing.
    /// </summary>
    private string WriteElementWithProperties(IModelReader model, Identifier identifier, string tabs = null)
    {
        var intermediateObject = model.GetObject(identifier);
        if (intermediateObject is null)
        {
            return $"{tabs} | ------> Found nothing for {identifier}";
        }
        var allMetaProps = string.Join(", ", intermediateObject.MetaInfo.Keys.Select(_ => $"[{_}={intermediateObject.MetaInfo.GetInfoTag(_)}]"));
        var allProperties = string.Join(", ", intermediateObject.PropertyBag.Select(_ => $"{_.Namespace} | {_.Name}=({_.Value})"));
        // Spaces in tag names become underscores so each name reads as one token.
        var allTags = string.Join(", ", intermediateObject.Tags.Select(_ => $"'{_.Name.Replace(' ', '_')}'='{_.Value}'"));

        return  $"{tabs} | mtmDebug_Id={identifier} / [{allMetaProps}] + Properties=({allProperties}) + " +
                          $"Tags=({allTags})";
    }

    /// <summary>
    /// Walks the ownership tree depth first, indenting one tab per level and closing each element
    /// with an End marker at its own depth after all its children; a root with one child prints
    /// "root", "\tchild", "\tEnd ...", "End ...".
    /// </summary>
    private void PrintElementAndChildren(IModelReader model, Identifier identifier, int depth = 0)
    {
        var tabs = new string('\t', depth);
        WriteLine(WriteElementWithProperties(model, identifier, tabs));

        foreach (var innerObject in model.GetOwned(identifier))
        {
            PrintElementAndChildren(model, innerObject, depth + 1);
        }

        WriteLine(String.Format("{0}End {1}", tabs, "------------------------"));
    }

    /// <summary>
    /// Every print method funnels through here; the File case relies on _writer, which only File
    /// mode creates, and Null or any unknown value drops the line.
    /// </summary>
    private void WriteLine(string line)
    {
        switch (this.redirectOutputTo)
        {
            case OutputTo.Console:
                Console.WriteLine(line);
                break;
            case OutputTo.File:
                _writer.WriteLine(line);
                break;
            case OutputTo.LoggerDebug:
                Logger.LogDebug(line);
                break;
            default:
                // do nothing...
                break;
        }
    }
}
