/*
 * Exports every diagram of a model file to its own SVG file in an output folder. ExportAllDiagrams
 * checks the output and model paths, then calls LoadFacade, which reads the model into a new
 * repository and stores a facade on it in _facade. It then collects every diagram under the root
 * model objects and renders each one with a single DiagramGenerator, naming the file as chosen by
 * FilenamePattern. A diagram that fails to render or save is counted as an error and replaced by a
 * placeholder SVG from SaveDummySvg, and the loop moves on to the next diagram. Total is set
 * before the loop, while Exported and Errors are set only after it finishes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using MelteBex.Components.ConfigurationStore;
using MelteBex.Components.Uml2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;

namespace Uml2Svg.SvgExport
{
    public class DiagramExport
    {
        // These variables are for the status
        public int Total { get; private set; }
        public int Exported { get; private set; }
        public int Errors { get; private set; }

        /// <summary>
        /// Set by LoadFacade and read by ExportAllDiagrams; it is null until a model has loaded and
        /// is replaced on each load.
        /// </summary>
        private IWeltaTroFacade _facade;
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Matches the characters Windows forbids in file names plus control characters 0 to 31, so
        /// "Pkg/Sub:Diag" becomes "PkgSubDiag".
        /// </summary>
        private readonly Regex _invalidFileNameChars = new Regex(@"[<>:""/\\|?*\x00-\x1F]");


        public DiagramExport(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// Loading an Enterprise Architect (EA) model into a new repository and creating a facade on it.
        /// </summary>
        /// <param name="connectionString">The path of the Enterprise Architect (EA) model</param>
        private void LoadFacade(string connectionString)
        {
            Console.WriteLine("Loading Model '" + connectionString + "'");

            // Create the a new destination repository of the type MyUml
            var newModelRepository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            var connectionInfo = EaDbConnectionProvider.ResolveConnectionString(null, connectionString, false);

            // Open a new connection to the model
            using var connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
            using var eaReader = EaDbReaderFactory.WholeModel(connectionInfo.ProviderName, connection);

            EaProfileReader profileReader = new EaProfileReader(newModelRepository.UmlProfileStore);
            // Profiles from the configured folder and the model's own profiles are loaded into the
            // repository's profile store before the model is converted.
            string modelTechnologiesPath = ConfigurationStoreFactory.Create(null).MdgTechnologiesPath;
            if (!string.IsNullOrEmpty(modelTechnologiesPath))
                profileReader.AddMdgTechnologyFolder(modelTechnologiesPath);
            profileReader.AddEAInternalProfiles(eaReader);
            profileReader.LoadProfilesIntoStore();

            // Convert the EA model into our general model
            var converter = EaConverterFactory.EaDbToWholeModel(eaReader);
            // Write the Object into the destination repository
            var rootUri = newModelRepository.Read(converter);

            // Create a view on the loaded repository
            var view = newModelRepository.GetView(rootUri, null);
            // Create a facade on this view
            _facade = WeltaTroFacadeFactory.CreateFacade(view, false);
        }

        public ErrorCode ExportAllDiagrams(string outputPath, string modelPath, FilenamePattern filenamePattern = FilenamePattern.Guid)
        {
            try
            {
                // A failure here, for example a bad path or missing rights, is reported as
                // ErrorOutPath before the model is opened.
                if (!Directory.Exists(outputPath))
                    Directory.CreateDirectory(outputPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return ErrorCode.ErrorOutPath;
            }

            // This check runs after the output folder exists, so a missing model still leaves a
            // newly created folder behind.
            if (!File.Exists(modelPath))
            {
                Console.WriteLine("Model '" + modelPath + "' not found.");
                return ErrorCode.ErrorModelPath;
            }

            try
            {
                LoadFacade(modelPath);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return ErrorCode.ErrorLoadModel;
            }

            // Local counters are used here, so the Exported and Errors properties keep the
            // previous run's values until the loop ends.
            int exported = 0;
            int errors = 0;
            // Eine Liste alle Diagramme im ganzen Modell.
            var allDiagrams = _facade.GetRootModelObjects()
                .SelectMany(item => item.GetDescendantsAndSelf<IMyDiagram>())
                .ToList();

            Total = allDiagrams.Count;

            // Den DiagramGenerator initialisieren
            var diagramGenerator = new DiagramGenerator(_loggerFactory, true, null);
            // Jedes einzelne Diagamm in einem SVG exportieren
            foreach (var diagram in allDiagrams)
            {
                string diagramPath;
                switch (filenamePattern)
                {
                    case FilenamePattern.Guid:
                        // Braces are stripped from the identifier, so "{AB12}" gives "AB12.svg".
                        diagramPath = Path.Combine(outputPath, diagram.Identifier.Id.Replace("{", "").Replace("}", "") + ".svg");
                        break;
                    case FilenamePattern.Path:
                        // Two diagrams with the same cleaned qualified name map to one file, and
                        // the later write replaces the earlier one. Combined keeps such names
                        // apart by appending the identifier.
                        diagramPath = _invalidFileNameChars.Replace(diagram.QualifiedName, "");
                        diagramPath = Path.Combine(outputPath, diagramPath + ".svg");
                        break;
                    case FilenamePattern.Combined:
                        diagramPath = _invalidFileNameChars.Replace(diagram.QualifiedName, "");
                        diagramPath = Path.Combine(outputPath, diagramPath + "_" + diagram.Identifier.Id.Replace("{", "").Replace("}", "") + ".svg");
                        break;
                    default:
                        // This throw is outside the try block, so an undefined pattern leaves
                        // ExportAllDiagrams as an exception instead of being counted as a failed
                        // diagram.
                        throw new ArgumentOutOfRangeException(nameof(filenamePattern), filenamePattern, null);
                }

                try
                {
                    XDocument document = diagramGenerator.Generate(diagram);
                    // The whole combined path is limited to 256 characters. The limit is checked
                    // after rendering, and a longer path goes to the PathTooLongException handler.
                    if (diagramPath.Length > 256)
                    {
                        throw new PathTooLongException(diagramPath);
                    }
                    // Writes with LF line endings on every OS, indents elements and keeps
                    // attributes on the element's line.
                    using (XmlWriter xwriter = XmlWriter.Create(
                        diagramPath,
                        new XmlWriterSettings()
                        {
                            NewLineChars = "\n",
                            Indent = true,
                            NewLineOnAttributes = false
                        }))
                    {
                        document.Save(xwriter);
                    }
                    exported++;
                    Console.WriteLine("Exported diagram: '" + diagramPath + "'");
                }
                catch (PathTooLongException ptle)
                {
                    errors++;
                    Console.Error.WriteLine("Error exporting diagram. Path too long: '" + ptle.Message + "'");
                    // The placeholder name is built only from the identifier, so it stays short
                    // even when the qualified name made this path too long.
                    SaveDummySvg(outputPath, diagram, "Path too long: '" + ptle.Message + "'");
                }
                catch (Exception e)
                {
                    errors++;
                    Console.Error.WriteLine("Error exporting diagram '" + diagramPath + "': " + e.Message);
                    SaveDummySvg(outputPath, diagram, e.Message);
                }
            }

            Exported = exported;
            Errors = errors;

            // Success is returned even when some diagrams failed, so callers read Errors to see
            // per-diagram failures.
            return ErrorCode.Success;
        }

        /// <summary>
        /// Writes "_Error__&lt;id&gt;.svg" with the diagram's name, identifier and message. Any
        /// exception is swallowed, so a failed placeholder never stops the export loop.
        /// </summary>
        private void SaveDummySvg(string outputPath, IMyDiagram diagram, string message)
        {
            try
            {
                var svgFile = Path.Combine(outputPath, "_Error__" + diagram.Identifier.Id.Replace("{", "").Replace("}", "") + ".svg");
                File.WriteAllText(svgFile, string.Format(DummySvg, diagram.QualifiedName, diagram.Identifier.Id, message));
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Format template where {0} is the qualified name, {1} is the raw identifier with its
        /// braces and {2} is the error message.
        /// </summary>
        private static string DummySvg = @"<?xml version=""1.0"" encoding=""utf-8"" standalone=""yes""?>
<svg xmlns=""http://www.w3.org/2000/svg"">
	<text x=""0"" y=""20"" style=""font-size=15;font-weight:bold;fill:red"">Diagram generation failed with message:</text>
	<text x=""0"" y=""40"" style=""font-size=15;font-weight:normal;fill:black"">{2}</text>
	<text x=""0"" y=""60"" style=""font-size=15;font-weight:bold;fill:black"">Diagram QualifiedName (Guid):</text>
	<text x=""0"" y=""80"" style=""font-size=15;font-weight:normal;fill:black"">{0}   ({1})</text>
</svg>
";
    }
}
