using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;

namespace AlraNex.Backend.Implementation.Services;

/// <summary>
/// Singleton service responsible for importing and exporting review comments and comments (aka posts) between the GUI and the underlying Enterprise Architect model.
/// </summary>
public class ReviewCommentsService
{
    private readonly IServiceProvider serviceProvider;
    
    /// <summary>
    /// Creates a new instance of the <see cref="ReviewCommentsService"/> class.
    /// </summary>
    /// <param name="serviceProvider">The service provider from which all necessary services are injected.</param>
    public ReviewCommentsService(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider;
    }

    /// <summary>
    /// Imports review comments from a CSV file provided by the user.
    /// </summary>
    /// <param name="windowProvider">An instance of a <see cref="IWindowProvider"/> used to open a file dialog. Might be null (e.g. when using the AlraNexWeb frontend).</param>
    /// <param name="session">The currently opened session.</param>
    /// <param name="logger">A logger instance used for logging exceptions that might occur when reading the file contents.</param>
    /// <returns>A tuple containing:
    /// (1) a boolean, indicating whether the update is successful,
    /// (2) a string, containing the update message displayed in the frontend and
    /// (3) a string containing the update title.</returns>
    public async Task<(bool success, string updateMessage, string updateTitle)> ImportCommentsFromFile(IWindowProvider? windowProvider,
        IAlraNexSession session, ILogger logger)
    {
        // Without a window provider no file dialog can be shown, so the import ends with empty
        // texts, which the frontend can treat as nothing to report.
        if (windowProvider == null)
        {
            return (false, string.Empty, string.Empty);
        }
        
        var filePath = windowProvider.ShowOpenFileDialog(("Import Comments From File", new[] { ("CSV files (*.csv)", new[] { "*.csv" }) }), "");
        
        // An empty or whitespace path means no file was chosen. Nothing is read, and the result
        // carries empty texts.
        if (!string.IsNullOrWhiteSpace(filePath))
        {
            // Read errors are not caught here, so they reach the caller instead of being turned
            // into a failure tuple.
            var text = await File.ReadAllTextAsync(filePath);
            var comments = ParseCommentsFromString(text, logger);
            
            // An empty result is reported before the session is touched, so a file with no valid
            // rows adds nothing.
            if (comments.Count == 0)
            {
                return (false, $"No comments found in {filePath}.", "Load from CSV");
            }
            
            // If the session is null the comments are dropped without notice, yet the success
            // message below is still returned.
            AddReviewCommentsToSession(comments, session);
            return (true, $"Successfully imported {comments.Count} {Utils.Utils.Pluralize("comment", comments.Count)} from {filePath}.", "Load from CSV");
        }
        
        return (false, string.Empty, string.Empty);
    }

    /// <summary>
    /// Exports a collection of comments to an Enterprise Architect model file.
    /// </summary>
    /// <param name="comments">The collection of comments to export.</param>
    /// <param name="loggerFactory">A logger factory instance, used to create new <see cref="ILogger"/> instances for logging of exceptions.</param>
    /// <param name="logger">A logger instance, used for logging warnings that might occur.</param>
    /// <param name="windowProvider">An instance of a <see cref="IWindowProvider"/>. Might be null (e.g. when using the AlraNexWeb frontend). Only optional when <paramref name="filePath"/> is provided.</param>
    /// <param name="filePath">The file path of the .qea file or null to open a file dialog. Only used when <paramref name="windowProvider"/> is null or returns no file.</param>
    /// <returns>A tuple containing:
    /// (1) a <see cref="ReviewCommentsImporter.ExitCode"/>, indicating whether the update was successful or not
    /// (2) a string, containing the update message displayed in the frontend,
    /// (3) a string containing the update title,
    /// (4) a list of the created <see cref="IMyArtifact"/>s,
    /// (5) a list of the created <see cref="IMyClass"/>es.</returns>
    public async Task<(ReviewCommentsImporter.ExitCode exitCode, string updateMessage, string updateTitle, List<IMyArtifact> createdArtifacts, List<IMyClass> createdClasses)> ExportCommentsToEaModel(ObservableCollection<ReviewComment> comments,
        ILoggerFactory loggerFactory, ILogger logger, IWindowProvider? windowProvider = null, string? filePath = null)
    {
        try
        {
            // A non-null dialog result always wins. The filePath argument is used only when
            // windowProvider is null or the dialog returns null.
            filePath = windowProvider?.BrowseForModelFile("qea+file://", "") ?? filePath;

            if (string.IsNullOrWhiteSpace(filePath))
            {
                return (ReviewCommentsImporter.ExitCode.None, string.Empty, string.Empty, new List<IMyArtifact>(), new List<IMyClass>());
            }
            
            var importer = new ReviewCommentsImporter(serviceProvider, filePath);
            var result = importer.ImportComments(comments);
            var numCreatedPosts = result.CreatedPosts.Count;
            
            // On this exit code no created artifacts or posts are passed back, even though the
            // importer produced a result object.
            if (result.ExitCode == ReviewCommentsImporter.ExitCode.ImportAborted_NotAllElementsFound)
            {
                return (result.ExitCode, "Not all commented elements have been found in the model.\nAborting the import.", 
                    "Export Error", new List<IMyArtifact>(), new());
            }
            
            // Only the None exit code is treated as success. Any other code falls through to the
            // empty result at the end.
            if (result.ExitCode == ReviewCommentsImporter.ExitCode.None)
            {
                return (result.ExitCode, $"Successfully exported {numCreatedPosts} review {Utils.Utils.Pluralize("comment", numCreatedPosts)} to {filePath}.", "Export Success", result.CreatedReviewElements, result.CreatedPosts);
            }
        }
        catch (Exception ex)
        {
            // Any failure during the export is logged and turned into the same empty result as a
            // cancelled dialog.
            logger.LogWarning(ex, ex.Message);
        }

        return (ReviewCommentsImporter.ExitCode.None, string.Empty, string.Empty, new List<IMyArtifact>(), new ());
    }

    /// <summary>
    /// Exports comments to a CSV file.
    /// </summary>
    /// <param name="comments">A collection of the comments to export.</param>
    /// <param name="windowProvider">The window provider used to open a file dialog. Might be null (e.g. when using the WebClient frontend).</param>
    /// <param name="logger">The logger used to log warnings that might occur.</param>
    /// <returns>A tuple containing:
    /// (1) a boolean, indicating whether the file write is successful,
    /// (2) a string, containing the update message displayed in the frontend and
    /// (3) a string containing the update title.</returns>
    public async Task<(bool success, string updateMessage, string updateTitle)> ExportCommentsToFile(
        ObservableCollection<ReviewComment> comments, IWindowProvider? windowProvider, ILogger logger)
    {
        try
        {
            var numComments = GetNumComments(comments);
            // The check runs before any dialog opens, so an empty collection never asks for a
            // file.
            if (numComments <= 0)
            {
                return (false, string.Empty, string.Empty);
            }
            
            var text = GetCommentsAsCsvString(comments);
            if (string.IsNullOrWhiteSpace(text))
            {
                return (false, string.Empty, string.Empty);
            }
            
            // A null window provider yields a null path, which ends in the failure result below.
            var filePath = windowProvider?.ShowSaveFileDialog("ReviewComments.csv",
                ("Export Comments To File", new[] { ("CSV files (*.csv)", new[] { "*.csv" }) }));
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                // An existing file at the chosen path is replaced.
                File.WriteAllText(filePath!, text);
                return (true, $"Successfully saved comments to {filePath}.", "Save as CSV");
            }
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }

        return (false, string.Empty, string.Empty);
    }

    /// <summary>
    /// Retrieves the CSV representation of a collection of comments as a formatted string.
    /// </summary>
    /// <param name="comments">The collection of comments to format.</param>
    /// <returns>A string containing the comments in CSV format: Each comment is in a separate line, the different parts of the comment are separated by ';'.</returns>
    public string GetCommentsAsCsvString(ObservableCollection<ReviewComment> comments)
    {
        //If there are no comments, return an empty string
        if (GetNumComments(comments) <= 0 || comments == null || !comments.Any())
        {
            return "";
        }

        var delimiter = ';';
        var sb = new System.Text.StringBuilder();

        // The header row is needed by ParseCommentsFromString, which skips it because "Guid" does
        // not parse as a Guid.
        sb.Append("Guid").Append(delimiter).Append("Element").Append(delimiter).Append("Comment")
            .Append(delimiter).Append("Author").Append(delimiter).Append("CreationDate")
            .Append(Environment.NewLine);

        foreach (var reviewComment in comments)
        {
            // Column order must match the indices read in ParseCommentsFromString: 0 Guid, 1 Name,
            // 2 Value, 3 Author, 4 CreationDate.
            sb.Append(reviewComment.ElementGuid).Append(delimiter)
                .Append(SanitizeCsvField(reviewComment.Name, delimiter)).Append(delimiter)
                .Append(SanitizeCsvField(reviewComment.Value, delimiter)).Append(delimiter)
                .Append(SanitizeCsvField(reviewComment.Author, delimiter)).Append(delimiter)
                .Append(reviewComment.CreationDate)
                .Append(Environment.NewLine);
        }

        return sb.ToString();
    }
    
    /// <summary>
    /// Replaces the delimiter and line breaks in a field so it stays within one CSV column and row.
    /// </summary>
    /// <param name="field">The field text.</param>
    /// <param name="delimiter">The column delimiter.</param>
    /// <returns>The field text without delimiter or line break characters.</returns>
    private static string? SanitizeCsvField(string? field, char delimiter)
    {
        return field?.Replace(delimiter, ',').Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
    }

    /// <summary>
    /// Retrieves the number of available comments.
    /// </summary>
    /// <param name="comments">The collection of comments to count.</param>
    /// <returns>An integer containing the number of comments in the collection.</returns>
    public int GetNumComments(ObservableCollection<ReviewComment> comments)
    {
        return comments.Count;
    }
    
    /// <summary>
    /// Creates a list of <see cref="ReviewComment"/>s from a CSV string representation.
    /// </summary>
    /// <param name="text">The CSV string representation of the review comments to parse.</param>
    /// <param name="logger">The logger used to log warnings that might occur.</param>
    /// <returns>A list of parsed <see cref="ReviewComment"/> objects.</returns>
    public List<ReviewComment> ParseCommentsFromString(string? text, ILogger logger)
    {
        var comments = new List<ReviewComment>();
        if (string.IsNullOrWhiteSpace(text))
        {
            return comments;
        }
        
        try
        {
            // Lines are split on the same separator that GetCommentsAsCsvString writes.
            var lines = text.Split(Environment.NewLine);
            // Blank lines and lines without a ';' are skipped before any field is read.
            foreach (var parts in from line in lines where !string.IsNullOrWhiteSpace(line) && line.Contains(';') select line.Split(';'))
            {
                // Lines that do contain ';' always have at least two parts, so index 0 always
                // exists.
                var guid = parts[0];
                
                //Make sure the first element of the line is a Guid
                if (!Guid.TryParse(guid, out _))
                {
                    // Rows whose first field is not a Guid are skipped, and this includes the
                    // header row.
                    continue;
                }
                    
                var comment = new ReviewComment { ElementGuid = guid };
                // The comment is added before its other fields are filled in. A short row
                // therefore still yields a comment whose remaining properties keep their defaults.
                // For example, "<guid>;Elem;Text" sets Name and Value but leaves Author and
                // CreationDate untouched.
                comments.Add(comment);
                    
                if (parts.Length >= 2)
                {
                    comment.Name = parts[1];
                }
                else
                {
                    continue;
                }
                    
                if (parts.Length >= 3)
                {
                    comment.Value = parts[2];
                }
                else
                {
                    continue;
                }
                    
                if (parts.Length >= 4)
                {
                    comment.Author = parts[3];
                }
                else
                {
                    continue;
                }
                    
                // Any fields after the fifth are ignored.
                if (parts.Length >= 5)
                {
                    comment.CreationDate = parts[4];
                }
            }
        }
        catch (Exception ex)
        {
            // A failure keeps the comments parsed so far instead of discarding them.
            logger.LogWarning(ex.Message);
        }
        return comments;
    }
    
    /// <summary>
    /// Adds a list of comments to the locally stored AlraNex comments.
    /// </summary>
    /// <param name="comments">The comments to add.</param>
    /// <param name="session">The currently opened session. Used to add the comments via <see cref="IAlraNexSession.AddReviewComment"/>.</param>
    private void AddReviewCommentsToSession(List<ReviewComment> comments, IAlraNexSession? session)
    {
        // A null session is accepted and ignored.
        if (session == null)
        {
            return;
        }
        foreach (var comment in comments)
        {
            session.AddReviewComment(comment);
        }
    }
}
