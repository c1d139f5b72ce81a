/*
 * Produces change reports for the merge graph of a pre-merge context, in stages.
 * CreateNewChangeReportTask registers an empty ChangeReport under a fresh GUID in a static
 * dictionary that every controller instance shares, and CleanUp removes it again. GenerateXml
 * filters the graph's entries by the task's element and diagram queries, then builds and saves the
 * XML report and sets the task's FileName. GenerateHtml reuses that FileName and ReportDocument,
 * so it must run after GenerateXml on the same task and report.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Schema;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.ReportGenerator;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;

namespace AlraNex.Backend.Implementation.Controllers
{
  public class ChangeReportController
  {
    #region types

    /// <summary>
    /// Carries one report run's queries and output folder, plus the base file name that GenerateXml
    /// fills in; the constructor gives each query its mode.
    /// </summary>
    public class ChangeReportTask
    {
      public string Id { get; set; }
      public string FileName { get; set; }
      public string BasePath { get; set; }
      public int NumberOfChanges { get; set; }
      public int NumberOfVisualElements { get; set; }
      public int NumberOfImpactedDiagrams { get; set; }
      public ImpactedElementsQuery ElementsQuery { get; set; }
      public ImpactedElementsQuery DiagramsQuery { get; set; }

      public ChangeReportTask()
      {
        ElementsQuery = new ImpactedElementsQuery {Mode = QueryMode.Element};
        DiagramsQuery = new ImpactedElementsQuery {Mode = QueryMode.Diagram};
      }
    }

    public class ChangeReportRequest
    {
      public string OutputDirectory { get; set; }
      public ImpactedElementsQuery ElementsQuery { get; set; }
      public ImpactedElementsQuery DiagramsQuery { get; set; }
    }

    public class ChangeReport
    {
      public string Id { get; set; }
      public XDocument ReportDocument { get; set; }
      public string RawXmlData { get; set; }
      public string RawHtmlData { get; set; }
      public byte[] RawPdfData { get; set; }
    }

    #endregion

    private static readonly ConcurrentDictionary<string, Thread> s_cleanupThreads = new ConcurrentDictionary<string, Thread>();
    /// <summary>
    /// Keyed by task Id; being static, cached reports outlive a controller instance until CleanUp
    /// removes them.
    /// </summary>
    private static readonly ConcurrentDictionary<string, ChangeReport> s_cachedChangeReports = new ConcurrentDictionary<string, ChangeReport>();
    private readonly ILogger _logger;
    private readonly FilterQueryManager _filterQueryManager;

    public ChangeReportController(Context context)
    {
      _filterQueryManager = new FilterQueryManager(context);
      _logger = context.CreateLogger<ChangeReportController>();
    }

    public bool CleanUp(string changeReportTaskId)
    {
      // False when the id was never registered or was already removed; the removed report is
      // dropped.
      return s_cachedChangeReports.TryRemove(changeReportTaskId, out var removedReport);
    }

    public ChangeReportTask CreateNewChangeReportTask(ChangeReportRequest request)
    {
      // Checked before any id is made, so a missing folder leaves no entry in the cache.
      if (!Directory.Exists(request.OutputDirectory))
      {
        throw new Exception("\"" + request.OutputDirectory + "\" is not an existing folder.");
      }

      var id = Guid.NewGuid().ToString();
      var changeReport = new ChangeReport();
      // TryAdd fails only if the key already exists; then nothing is cached and the exception
      // below is thrown.
      if (s_cachedChangeReports.TryAdd(id, changeReport))
      {
        // The request's queries replace the constructor defaults as they are, so a null query in
        // the request becomes null here.
        var result = new ChangeReportTask
                       {
                         Id = id,
                         BasePath = request.OutputDirectory,
                         ElementsQuery = request.ElementsQuery,
                         DiagramsQuery = request.DiagramsQuery
                       };
        return result;
      }

      throw new Exception("Could not create change report");
    }

    public ChangeReportTask GenerateXml(Context context, IPreMergeContext preMergeContext, IProgress<DiffAndMergeProgress> progress, DateTime startedAt, bool withPictures, ChangeReportTask changeReportTask, ChangeReport changeReport)
    {
      // Both lookups give guid collections; an entry is kept below if its guid is in either one.
      var queriedElements = _filterQueryManager.GetQueriedElements(changeReportTask.ElementsQuery);
      var queriedDiagrams = _filterQueryManager.GetQueriedDiagrams(changeReportTask.DiagramsQuery);

      // Keeps entries that were queried as an element or a diagram, that exist in some branch (or
      // have a property differing), and that exist in at least one of branch A and B; the report
      // shows and counts only the changed ones, an unchanged diagram among them is impacted.
      var listOfMergeEntries = preMergeContext.MergeGraph.Vertices
                                              .Where(x => queriedDiagrams.Contains(x.Guid) || queriedElements.Contains(x.Guid))
                                              .Where(x => x.DiffState.Values.Any(x => x != DiffState.Nonexistence) || x.PropertyMergeEntries.Values.Any(x => x.DiffState.Values.Any(x => x != DiffState.Nonexistence && x != DiffState.Unchanged)))
                                              .Where(x => x.Elements[Branch.A] != null || x.Elements[Branch.B] != null)
                                              .ToList();
      progress.Report(new DiffAndMergeProgress(-1, -1, true, ""));
      // Step 0 of 3; GenerateHtml reports step 1 of the same count.
      progress.Report(new DiffAndMergeProgress(0, 3, false, "Generating Xml file ..."));

      // No extension here: .xml and .htm are appended when writing, so both files share this base
      // name, stamped from the year down to ten-thousandths of a second.
      changeReportTask.FileName = Path.Combine(changeReportTask.BasePath, "export_" + DateTime.Now.ToString("yyyyMMddHHmmssffff"));
      var reportGenerator = new ReportGenerator.ReportGenerator(context, listOfMergeEntries, preMergeContext);

      _logger.LogInformation("Generating Xml report document");
      changeReport.ReportDocument = reportGenerator.Create(withPictures, changeReportTask);
      
      // XDocument.ToString leaves out the declaration, so it is prepended; a document without one
      // starts with an empty line.
      changeReport.RawXmlData = changeReport.ReportDocument.Declaration?.ToString() + Environment.NewLine + changeReport.ReportDocument?.ToString();
      File.WriteAllText(changeReportTask.FileName + ".xml", changeReport.RawXmlData, Encoding.UTF8);
      _logger.LogInformation("Xml report document saved: {0}", changeReportTask.FileName + ".xml");

      // Validation problems are only logged; the XML file is already written and the task is
      // returned either way.
      var validationEventArgs = reportGenerator.Validate(changeReport.ReportDocument);
      // in order to allow to validate without a schema we just check, if there are really any validation errors found
      if (validationEventArgs.Any())
      {
        string validationErrors = string.Join("\n", validationEventArgs.Select(args => $"XML {args.Severity}: Line {args.Exception.LineNumber}, col {args.Exception.LinePosition}: {args.Message}"));
        _logger.LogError("Validation failed: " + validationErrors);
      }

      return changeReportTask;
    }

    public ChangeReportTask GenerateHtml(ReportGenerator.ReportGenerator reportGenerator, IProgress<DiffAndMergeProgress> progress, DateTime startedAt, bool withPictures, ChangeReportTask changeReportTask, ChangeReport changeReport)
    {
      // A null task skips all work and returns null; otherwise FileName and ReportDocument must
      // already be set by GenerateXml, since the HTML is made from that document and saved beside
      // the XML.
      if (changeReportTask != null)
      {
        progress.Report(new DiffAndMergeProgress(1, 3, false, "Generating Html file ..."));
        _logger.LogInformation("Generating Html report document");
        changeReport.RawHtmlData = reportGenerator.Xml2Html(changeReport.ReportDocument, withPictures);
        File.WriteAllText(changeReportTask.FileName + ".htm", changeReport.RawHtmlData, Encoding.UTF8);
        _logger.LogInformation("Html report document saved: {0}", changeReportTask.FileName + ".htm");
      }

      return changeReportTask;
    }
  }
}
