/*
 * Installer custom action that writes a per-user configuration file under the roaming
 * application-data folder, pointing it at a filters CSV, and then writes that CSV with a fixed set
 * of filter definitions. An existing configuration is moved to a single .bak file, while an
 * existing CSV is renamed with a tick-count suffix, so older CSV copies pile up. Any exception is
 * logged to the installer session and swallowed.
 */
using WixToolset.Dtf.WindowsInstaller;
using System;
using System.IO;

namespace AlraNex.Desktop.Setup.CustomActions
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult InstallPublicFilters(Session session)
        {
            session.Log("Begin to InstallPublicFilters");

            try
            {
                var appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var alraNexFolder = Path.Combine(appDataFolder, "MelteBex", "AlraNex");
                var filtersFolder = Path.Combine(appDataFolder, "MelteBex", "AlraNex", "Filters");
                
                var currentConfiguration = Path.Combine(alraNexFolder, "Configuration.xml");
                var currentConfigurationBackUp = Path.Combine(alraNexFolder, "Configuration.bak");
                var currentFiltersFile = Path.Combine(filtersFolder, "PublicFiltersDemo.csv");
                // Ticks are read once per run, so each run's backup of the filters file gets its
                // own name.
                var filtersFileBackUp = Path.Combine(filtersFolder, $"PublicFiltersDemo_{DateTime.Now.Ticks}.csv");

                // The configuration names the CSV path written later, so both must use the same
                // currentFiltersFile value.
                var config = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"+
  "<UserConfiguration xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
  "<PublicFiltersCsvFilePath>"+currentFiltersFile+"</PublicFiltersCsvFilePath>"+
"</UserConfiguration>";
                
                if (File.Exists(currentConfiguration))
                {
                    // File.Move throws when the destination exists, so any earlier backup is
                    // deleted first and only one configuration backup survives.
                    if (File.Exists(currentConfigurationBackUp)) File.Delete(currentConfigurationBackUp);
                    File.Move(currentConfiguration, currentConfigurationBackUp);
                }

                // CreateDirectory does nothing if the folder already exists and builds the whole
                // path on a first install.
                Directory.CreateDirectory(Path.GetDirectoryName(currentConfiguration));
                File.WriteAllText(currentConfiguration, config);
                
                // Each section is a heading line followed by "#Name;query" rows, with an empty
                // entry as the blank line between sections; the last query and
                // "$OnlyMatchingChildElements" are joined by + and form one line.
                var filters = new[]
                {
                    "impacted elements",
                    "#Modified;#Modified", 
                    "#Conflicted;#Conflicted", 
                    "#NotReviewed;NOT #Reviewed",
                    "#IgnoreDateChange;(IGNORE (ChangeIn: \"Element Metadata 1.0::CreatedDate\" OR ChangeIn: \"Element Metadata 1.0::ModifiedDate\"))",
                    "#IgnoreLockStatus;(IGNORE ChangeIn: \"EA Specifics 1.0::Style\") ",
                    "#IgnorePosChange;(IGNORE ChangeIn:\"EA Specifics 1.0::Pos\")",
                    "",
                    "impacted diagrams",
                    "#Modified;#Modified",
                    "#Conflicted;#Conflicted",
                    "#NotReviewed;NOT #Reviewed",
                    "#HideGraphicalOnly;(Stereotype: elementfeature OR (UmlType: Connector AND (ChangeIn: \"EA Specifics 1.0::SeqNo\" OR (ChangeIn: \"EA Specifics 1.0::PtEndX\" OR ChangeIn: \"EA Specifics 1.0::PtStartX\") AND (ChangeIn: \"EA Specifics 1.0::PDATA5\" AND (ChangeIn: \"EA Specifics 1.0::End_Edge\" OR ChangeIn: \"EA Specifics 1.0::Start_Edge\")))) OR ((UmlType: ea_DiagramObject or UmlType: ea_Diagram or UmlType: ea_DiagramLink) and (#New or #Removed)) OR (UmlType: ea_DiagramLink AND #Modified ) OR (UmlType: State AND #Moved)) " +
                    "$OnlyMatchingChildElements"
                };
                
                if (File.Exists(currentFiltersFile))
                {
                    File.Move(currentFiltersFile, filtersFileBackUp);
                }
                
                Directory.CreateDirectory(Path.GetDirectoryName(currentFiltersFile));
                // Lines are joined with "\n" only, with no trailing newline, and any file at this
                // path is overwritten.
                File.WriteAllText(currentFiltersFile, string.Join("\n", filters));
            }
            catch (Exception e)
            {
                // Steps already done before the failure, such as a moved configuration, stay in
                // place.
                session.Log(e.Message);
            }
            
            // Success is returned even after a caught exception, so a failure here never fails the
            // install.
            return ActionResult.Success;
        }
    }
}
