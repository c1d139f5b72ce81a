/*
 * Gathers constants shared across the program: view-sync and theme enums, the platform-specific
 * executable name, model property keys, update-channel and window-title strings, and command-line
 * templates for diff and merge runs. It also holds session storage keys, session file and model
 * address prefixes, and the what's-new message in several text formats. Apart from GetTitle, only
 * ALRANEX_EXE_FILE_NAME is computed at run time, once per process, from the operating system.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System.Runtime.InteropServices;


namespace AlraNex.Configuration.Shared;

public static class SharedConstants
{
   public enum SyncBy
   {
      /// <summary>
      /// PanAndZoom is fixed at 0 and the others follow as 1 and 2, so reordering members changes
      /// their numbers.
      /// </summary>
      PanAndZoom = 0,
      SelectedElement,
      Disabled
   }

   /// <summary>
   /// The converter writes members by name, for example "Dark", so after a rename, JSON that holds
   /// the old name no longer reads back.
   /// </summary>
   [JsonConverter(typeof(StringEnumConverter))]
   public enum Theme
   {
      System,
      Light,
      Dark
   }

   public const Theme DEFAULT_THEME = Theme.System;
   /// <summary>
   /// Unlike DEFAULT_THEME, this default names a concrete theme rather than System.
   /// </summary>
   public const Theme DEFAULT_APPLIED_THEME = Theme.Light;

   /// <summary>
   /// Evaluated once at type initialization, this is the file name that the installed-executable
   /// search in SharedConfiguration.Paths probes for.
   /// </summary>
   public static readonly string ALRANEX_EXE_FILE_NAME = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "AlraNex.exe" : "alranex";
   public const  char   CSV_DELIMITER                    = ';';
   public const  string IS_HIDDEN_KEY                    = "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge.IsHidden";
   public const  string Z_ORDER_KEY                      = "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode.ZOrder";

   public static class UpdateUrl
   {
      public const string MainOrRelease = "https://customers.meltebex.example/downloads/alranex/AlraNexVersion.xml";
      public const string Develop       = "https://customers.meltebex.example/downloads/alranex/AlraNexVersion_Develop.xml";
      public const string Internal      = "https://customers.meltebex.example/downloads/alranex/AlraNexVersion_Internal.xml";
   }

   public static class WindowTitle
   {
      public const string Default   = "AlraNex";
      public const string DemoShort = "AlraNex TRIAL";
      public const string Demo      = "AlraNex TRIAL - For evaluation purposes only";
      public const string Academic  = "AlraNex Academic";
   }

   /// <summary>
   /// Format template for string.Format: {0} base, {1} mine, {2} theirs and {3} output, with mine
   /// labelled B and theirs A. Each path is quoted so that a path with spaces stays one argument.
   /// </summary>
   public const string ALRANEX_THREE_WAY_MERGE_VCS_ARGUMENTS = "--merge --vcs --base=\"{0}\" --mine=\"{1}\" --mineAlias=B --theirs=\"{2}\" --theirsAlias=A --out=\"{3}\"";
   /// <summary>
   /// Uses the same four slots as the template above; only the merge mode differs.
   /// </summary>
   public const string ALRANEX_THREE_WAY_VISUAL_MERGE_VCS_ARGUMENTS = "--merge=visual --vcs --base=\"{0}\" --mine=\"{1}\" --mineAlias=B --theirs=\"{2}\" --theirsAlias=A --out=\"{3}\"";
   /// <summary>
   /// Here {2} fills both base and theirs, so mine ({0}, alias {1}) is compared with theirs ({2},
   /// alias {3}) using theirs as the base; four arguments are still required.
   /// </summary>
   public const string ALRANEX_TWO_WAY_DIFF_VCS_ARGUMENTS = "--diff --vcs --base=\"{2}\" --mine=\"{0}\" --mineAlias=\"{1}\" --theirs=\"{2}\" --theirsAlias=\"{3}\"";
   /// <summary>
   /// Two-argument form: {0} is mine and {1} is both base and theirs, with the fixed aliases B and
   /// A.
   /// </summary>
   public const string ALRANEX_TWO_WAY_DIFF_VCS_ARGUMENTS_WITH_ALIAS = "--diff --vcs --base=\"{1}\" --mine=\"{0}\" --mineAlias=B --theirs=\"{1}\" --theirsAlias=A";
   public const string LL_NAMESPACE = "http://www.meltebex.com";

   public const string PROFILE_NAME_DELIMITER          = "::";
   public const string PROPERTIES_SECTION_NAME         = "Properties Section";
   public const string OTHER_TAGGED_VALUES_SECTION_NAME = "Other Tagged Values";

   public const string LICENSE_COOKIE_NAME = "AlraNex_ClientHostId";
   public const string ALRANEX_STARTUP_MESSAGE = "AlraNex is running on:";

   public class SessionKeys
   {
      /// <summary>
      /// Session entries are identified by the string values, not the constant names, so a name may
      /// change freely but a value may not. For example, CLIENT_IP is stored under
      /// "ClientIdentity".
      /// </summary>
      public const string STARTED_AT = "StartedAt";
      public const string CLIENT_IP = "ClientIdentity";
      public const string JSON_CONFIG = "json_config";
      public const string ACTIVE_DIFF_CONTEXT = "ActiveDiffContext";
      public const string ACTIVE_PRE_MERGE_CONTEXT = "ActivePreMergeContext";
      public const string CONTEXT_HAS_ERROR = "ContextHasError";
      public const string ACTIVE_MERGE_CONTEXT = "ActiveMergeContext";
      public const string MODEL_VIOLATIONS = "ModelViolations";
      public const string BASE_FACTORY = "BaseFactory";
      public const string CURRENT_PROGRESS = "CurrentProgress";
      public const string CACHED_ROOT_VIEW_MODELS = "CachedRootViewModels";
      public const string CHANGED_DIAGRAMS = "ChangedDiagrams";
      public const string CHANGED_ELEMENTS = "ChangedElements";
      public const string CHANGED_OWNED_ELEMENTS_ON_DIAGRAM = "ChangedOwnedElementsOnDiagram";
      public const string ACTIVE_SESSION_CONTEXT = "ActiveSessionContext";
      public const string ALL_DIAGRAMS = "AllDiagrams";
      public const string VIEW_MANAGER_CHANGED_DIAGRAMS = "ViewManagerChangedDiagrams";
      public const string ELEMENTS_ON_DIAGRAM = "ElementsOnDiagram";
      public const string VIEW_MANAGER_CACHING_COMPLETE = "ViewManagerCachingComplete";
      public const string VIEW_MANAGER_TREE_GENERATION_COMPLETE = "ViewManagerTreeGenerationComplete";
      public const string VIEW_MANAGER_CHANGED_ELEMENTS_COMPLETE = "ViewManagerChangedElementsComplete";
      public const string VIEW_MANAGER_CHANGED_DIAGRAMS_COMPLETE = "ViewManagerChangedDiagramsComplete";
      public const string IS_MODELS_LOADING = "IsModelsLoading";
      public const string OUTPUT_FILE_DOWNLOADED = "OutputFileDownloaded";
      public const string MERGE_ENTRY_LOOKUP = "MergeEntryLookup";
      public const string DIAGRAMS_WITH_ELEMENT = "DiagramsWithElement";
      public const string WRITE_IN_PROGRESS = "WriteInProgress";
      public const string ON_SELECT_OUTPUT_MODEL = "OnSelectOutputModel";
      public const string ON_WRITE_OUTPUT_MODEL = "OnWriteOutputModel";
      public const string TREE_WHITELIST = "TreeWhitelist";
      public const string FRONTEND_EXIT_CODE = "FrontendExitCode";
      public const string WRITE_CANCELLED = "WriteCancelled";
   }

   public static class SessionFileSettings
   {
      public const char SFSDelimiter = '!';
      /// <summary>
      /// Extensions include the leading dot, in the same form Path.GetExtension returns.
      /// </summary>
      public const string SFSExtension = ".ltsfs";
      public const string SessionExtension = ".ltses";

      public const string RawUmMProvider = "rawumm";
      public const string RawUmMExtension = ".rawumm";
   }

   public static class ModelSchemas
   {
      /// <summary>
      /// Each prefix includes the trailing "://", and the QeaFile scheme contains a '+', so a
      /// prefix check must use the whole text.
      /// </summary>
      public const string OleDb = "oledb://";
      public const string Odbc = "odbc://";
      public const string Mpms = "mpms://";
      public const string SysML2 = "sysml2://";
      public const string ObjectId = "oid://";
      public const string MdXml = "mdxml://";
      public const string RawUmM = "rawumm://";
      public const string QeaFile = "qea+file://";
      public const string Dbms = "dbms://";
   }

   public class WhatsNew
   {
      /// <summary>
      /// A null version yields the title with nothing after the product name, since interpolation
      /// prints null as empty.
      /// </summary>
      public static string GetTitle(string version) => $"New features in AlraNex {version}";

      const string LINK_TO_HELP_PAGE = "https://help.meltebex.example/AlraNex/Whatsnew";

      /// <summary>
      /// The three text parts and the link feed all four messages, so changing one changes every
      /// format.
      /// </summary>
      const string TEXT_1 = "We've introduced new features and made some important changes to how AlraNex works.";
      const string TEXT_2 = "To continue using it effectively and take full advantage of the improvements, please visit our";
      const string TEXT_3 = "for a quick overview.";

      /// <summary>
      /// Built at compile time; the plain form separates the two sentences with a blank CRLF line.
      /// </summary>
      public const string MESSAGE = TEXT_1 + "\r\n\r\n" + TEXT_2 + " " + LINK_TO_HELP_PAGE + " " + TEXT_3;
      /// <summary>
      /// The parts are inserted unescaped, so they must not contain &lt;, &gt; or &amp;.
      /// </summary>
      public const string MESSAGE_HTML = TEXT_1 + "<br><br>" + TEXT_2 + " <a href=\"" + LINK_TO_HELP_PAGE + "\">Help Page</a> "+ TEXT_3;
      /// <summary>
      /// Same wording on a single line, with the link as plain text.
      /// </summary>
      public const string MESSAGE_ONE_LINE = TEXT_1 + " " + TEXT_2 + " " + LINK_TO_HELP_PAGE + " " + TEXT_3;
      /// <summary>
      /// The RTF form breaks lines with \line and wraps the link in a HYPERLINK field labelled
      /// "Help Page"; backslashes or braces in the parts would need escaping.
      /// </summary>
      public const string MESSAGE_RTF = ("{\\rtf1\\ansi " 
                                         + TEXT_1 + " \\line \\line "
                                         + TEXT_2 + " {\\field{\\*\\fldinst HYPERLINK \"" + LINK_TO_HELP_PAGE + "\"}{\\fldrslt Help Page}} " + TEXT_3 
                                         + "}");
   }
}
