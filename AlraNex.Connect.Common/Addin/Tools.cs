// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the add-in's model tools (diagram images, deleted elements, suspected
// connectors) and the export of the log files.
using System.IO.Compression;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.Connector.Contract;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using EaGuid = MelteBex.Components.EAAddinFramework.Contracts.Types.Guid;

namespace AlraNex.Connect.Common.Addin.Services
{
    /// <summary>The contents of a package and its sub-packages (elements with the elements nested in them), read from EA.</summary>
    internal static class PackageContents
    {
        /// <summary>
        /// Walks the package tree depth first and lazily: the package itself comes first, then each
        /// child package's whole subtree, before the next child. For example, A with children B and
        /// C, where B holds D, yields A, B, D, C. Each package is looked up in the repository only
        /// when enumeration reaches it. A package whose Packages is null counts as having no
        /// children.
        /// </summary>
        public static IEnumerable<Package> Packages(IExtendedRepository repository, string packageGuid)
        {
            Package package = repository.GetPackageByGuid(new EaGuid(packageGuid, AnswerOptions.WithCollection(true)));
            yield return package;
            foreach (GuidItem child in package.Packages?.Items ?? [])
                foreach (Package sub in Packages(repository, child.Guid))
                    yield return sub;
        }

        /// <summary>
        /// Gives every element of every package from Packages, each element before the elements
        /// nested in it. Nothing is cached, so each enumeration reads the repository again.
        /// </summary>
        public static IEnumerable<Element> Elements(IExtendedRepository repository, string packageGuid) =>
            Packages(repository, packageGuid).SelectMany(p => Elements(repository, p.Elements));

        /// <summary>The given elements and the elements nested in them.</summary>
        private static IEnumerable<Element> Elements(IExtendedRepository repository, GuidCollection? elements) =>
            (elements?.Items ?? []).Select(e => repository.GetElementByGuid(new EaGuid(e.Guid, AnswerOptions.WithCollection(true))))
                .SelectMany(e => Elements(repository, e.Elements).Prepend(e));
    }

    /// <summary>Elements marked as deleted on the server carry the stereotype "deleted".</summary>
    public class DeletedElements(IAppHelperService appHelperService) : IDeletedElementService
    {
        /// <summary>
        /// Matched case-insensitively in Deleted, so "Deleted" and "DELETED" also count.
        /// </summary>
        public const string DeletedStereotype = "deleted";

        /// <summary>
        /// ToList finishes the whole repository walk before any element is removed or changed.
        /// Without it, RemoveDeletedElementsAsync and UnassignDeletedStereotypeAsync would alter
        /// the tree while it is still being enumerated.
        /// </summary>
        private List<Element> Deleted(Package package) => PackageContents.Elements(appHelperService.EaRepository, package.Guid)
            .Where(e => string.Equals(e.Stereotype, DeletedStereotype, StringComparison.OrdinalIgnoreCase)).ToList();

        /// <summary>
        /// Runs on the thread pool. Count with a predicate counts only the elements for which
        /// Remove.Element returned true, so the result is the number actually removed, which can be
        /// less than the number found.
        /// </summary>
        public Task<int> RemoveDeletedElementsAsync(Package package) =>
            Task.Run(() => Deleted(package).Count(appHelperService.EaRepository.Remove.Element));

        /// <summary>
        /// The result is the number of successful updates, not the number of marked elements.
        /// </summary>
        public Task<int> UnassignDeletedStereotypeAsync(Package package) => Task.Run(() => Deleted(package).Count(element =>
        {
            // Both stereotype fields are cleared, so the element no longer matches
            // DeletedStereotype on a later run.
            element.Stereotype = string.Empty;
            element.StereotypeEx = string.Empty;
            return appHelperService.EaRepository.Update.Element(element);
        }));
    }

    /// <summary>Connectors whose linked server items changed carry the tag "suspected" = "true".</summary>
    public class SuspectedFlags(IAppHelperService appHelperService) : ISuspectedFlagService
    {
        /// <summary>
        /// Compared case-sensitively by name in RemoveSuspectedFlagsAsync.
        /// </summary>
        public const string SuspectedTagName = "suspected";

        public Task<int> RemoveSuspectedFlagsAsync(Package package) => Task.Run(() =>
        {
            IExtendedRepository repository = appHelperService.EaRepository;
            // A connector between two elements of the package is listed by both, so Distinct makes
            // each connector be looked up and counted once. Only values that bool.TryParse reads
            // as true count: "True" and "true" match, while "yes" or an unparsable value do not.
            // The tag is set to "false" rather than removed. The count is of successful tag
            // updates.
            return PackageContents.Elements(repository, package.Guid).SelectMany(e => e.Connectors?.Items ?? []).Select(c => c.Guid).Distinct()
                .Select(guid => repository.GetConnectorByGuid(new EaGuid(guid)))
                .Where(c => c.TaggedValues?.Any(t => t.Name == SuspectedTagName && bool.TryParse(t.Value, out bool suspected) && suspected) == true)
                .Count(c => repository.Update.TaggedValue(c, SuspectedTagName, "false"));
        });
    }

    /// <summary>Packs the add-in's log files into a zip file the user chooses.</summary>
    public class LogFileExporter(IPathProviderService pathProviderService, IDialogService dialogService) : ILogFileExporter
    {
        /// <summary>
        /// Returns null when the dialog is cancelled, otherwise the path written. The suggested
        /// name carries the local time to the second, so repeated exports in different seconds get
        /// different default names.
        /// </summary>
        public async Task<string?> ExportLogFilesAsync()
        {
            string? target = await dialogService.SelectFileAsync("Export log files", "Zip files (*.zip)|*.zip",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), $"Logs_{DateTime.Now:yyyyMMdd_HHmmss}.zip"), true);
            if (target == null)
                return null;
            // A log folder that does not exist yields an empty archive. Only files directly in the
            // folder are packed, not subfolders. Entries are named by file name alone. Exceptions
            // surface through the awaited task.
            await Task.Run(() =>
            {
                using ZipArchive zip = ZipFile.Open(target, ZipArchiveMode.Create);
                foreach (string file in Directory.Exists(pathProviderService.LogFolder) ? Directory.GetFiles(pathProviderService.LogFolder) : [])
                {
                    // Log files stay open for writing; read them shared.
                    using var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                    using Stream entry = zip.CreateEntry(Path.GetFileName(file)).Open();
                    source.CopyTo(entry);
                }
            });
            return target;
        }
    }
}

namespace AlraNex.Connect.Common.Addin.Images
{
    using AlraNex.Connect.Common.Addin.Services;

    /// <summary>Saves the images of all diagrams of a package (and its elements and sub-packages) as "{guid}.{extension}".</summary>
    public class DiagramImagesExtractor<TUserSettings, TServerSetting>(IAppHelperService appHelperService, ISettingsService<TUserSettings, TServerSetting> settingsService)
        : IDiagramImagesExtractor
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        /// <summary>
        /// The token is passed to Task.Run as well, so a request cancelled before the work starts
        /// cancels the task without touching the repository.
        /// </summary>
        public Task<int> ExtractDiagramImagesAsync(string packageGuid, string targetFolder, IProgressBarScope? progressBar, CancellationToken cancellationToken) => Task.Run(() =>
        {
            IExtendedRepository repository = appHelperService.EaRepository;
            // TrimStart removes every leading dot, so ".png", "png" and "..png" all give "png" for
            // the file names and the WMF test.
            string extension = settingsService.Settings.DiagramImageFileExtension.TrimStart('.');
            // Creates any missing folders on the path and does nothing when the folder exists.
            Directory.CreateDirectory(targetFolder);
            // Diagrams can sit on packages or on elements, so both lists are gathered. Distinct
            // keeps a diagram found twice to one file and one step of the bar.
            List<string> diagrams = PackageContents.Packages(repository, packageGuid).SelectMany(p => p.Diagrams?.Items ?? []).Select(d => d.Guid)
                .Concat(PackageContents.Elements(repository, packageGuid).SelectMany(e => e.Diagrams?.Items ?? []).Select(d => d.Guid)).Distinct().ToList();
            int saved = 0;
            foreach (string guid in diagrams)
            {
                // Checked before each diagram, so a cancellation takes effect between saves and
                // discards the running count.
                cancellationToken.ThrowIfCancellationRequested();
                // Reports successes so far, not diagrams processed. For example, with 10 diagrams
                // where the third fails, the last report shows 8 of 10.
                progressBar?.SetProgress("Saving diagram images", saved, diagrams.Count);
                var image = new DiagramImg { Guid = guid, FileName = Path.Combine(targetFolder, $"{guid}.{extension}"), ExportAsWmf = extension.Equals("wmf", StringComparison.OrdinalIgnoreCase) };
                // Only saves that report success are counted in the returned total.
                if (repository.PutDiagramImageToFile(image))
                    saved++;
            }
            return saved;
        }, cancellationToken);
    }
}
