/*
 * Supplies configuration values (three application-data folders, an MDG technologies path and two
 * diagram flags) from up to three sources. ConfigurationStoreFile reads ConfigurationStore.json
 * from beside the assembly and keeps built-in defaults for anything it cannot read.
 * ConfigurationStoreBase forwards every property to one lazily created, process-wide
 * ConfigurationStoreFile. The Linux and Windows subclasses first ask the platform (special
 * folders, and on Windows registry values too) and return the JSON value only when that lookup
 * yields nothing. Platform values are looked up again on every property read.
 */
using System;
using MelteBex.Components.ConfigurationStore;
using NLog;

/// <summary>
/// Base for the platform stores: each property delegates to the shared file instance, and the
/// subclasses override the ones they can resolve from the platform.
/// </summary>
internal class ConfigurationStoreBase : IConfigurationStore
{
	public const string VendorName = "MelteBex";
	
	/// <summary>
	/// Static, so every subclass instance shares one ConfigurationStoreFile; the file is read on
	/// the first property access, not at construction, and Lazy's default mode makes that first
	/// creation thread-safe.
	/// </summary>
	private static readonly Lazy<ConfigurationStoreFile> configurationStoreFile = new Lazy<ConfigurationStoreFile>(() => new ConfigurationStoreFile());

	private static ConfigurationStoreFile MyConfigurationStoreFile
	{
		get { return configurationStoreFile.Value; }
	}

	/// <summary>
	/// Reports only the load failure of the shared JSON file, or null when it loaded; reading this
	/// property also triggers the load.
	/// </summary>
	public Exception Error
	{
		get {
			return MyConfigurationStoreFile.Error;
		}
	}

	/// <summary>
	/// Uses GetType, so it reports the runtime subclass, e.g. ConfigurationStoreWin, not
	/// ConfigurationStoreBase.
	/// </summary>
	public virtual string ImplementingClassName { get
		{
			return this.GetType().Name;
		}
	}

	public virtual string LLApplicationData { get
			
		{
			return MyConfigurationStoreFile.LLApplicationData;
		}
	}
	public virtual string LLApplicationDataLocal { get {
			return MyConfigurationStoreFile.LLApplicationDataLocal;
		} }
	public virtual string LLApplicationDataCommon { get {
			return MyConfigurationStoreFile.LLApplicationDataCommon;
		} }
	
	public virtual string MdgTechnologiesPath { get {
			return MyConfigurationStoreFile.MdgTechnologiesPath;
		} }

	public virtual bool HighlightAbstractElements { get {
			return MyConfigurationStoreFile.HighlightAbstractElements;
		}}

	public virtual bool SaveDiagramFrames { get {
			return MyConfigurationStoreFile.SaveDiagramFrames;
		} }
	
	/// <summary>
	/// Returns the platform folder with VendorName appended, e.g. "/home/u/.config" becomes
	/// "/home/u/.config/MelteBex". Returns null when the lookup throws or yields an empty path, so
	/// callers can fall back to the JSON value with ??.
	/// </summary>
	protected static string TryGetSpecialFolderPath(Environment.SpecialFolder specialFolder, Logger logger)
	{
		string basePath = null;

		try
		{
			// SpecialFolderOption.Create makes the base folder if it does not exist yet; the
			// VendorName subfolder appended below is not created.
			basePath = Environment.GetFolderPath(specialFolder,
				Environment.SpecialFolderOption.Create);
		}
		catch(Exception ex)
		{
			logger.Warn($"ConfigurationStore: Could not retrieve the path to {specialFolder}: {ex.Message}");
		}
		
		// basePath is still null after the catch above, and empty when the platform defines no
		// such folder, so both cases log here and end in null.
		if (string.IsNullOrEmpty(basePath))
		{
			logger.Warn($"ConfigurationStore: Did not find applicationdata folder of {specialFolder}");
		}
		else
		{
			return System.IO.Path.Combine(basePath, VendorName);
		}

		return null;
	}
}

namespace MelteBex.Components.ConfigurationStore
{
	/// <summary>
	/// Reads the settings once, in its constructor; when reading or parsing throws, the defaults in
	/// StoredSettings remain and the exception is kept in Error.
	/// </summary>
	internal class ConfigurationStoreFile : IConfigurationStore
	{
		private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		public const string FileName = "ConfigurationStore.json";

		private Exception error;

		public Exception Error
		{
			get
			{
				return error;
			}
			private set
			{
				this.error = value;
			}
		}

		/// <summary>
		/// A fixed string rather than GetType, unlike ConfigurationStoreBase.
		/// </summary>
		public string ImplementingClassName { get {
				return "ConfigurationStoreFile";
			}
		}

		/// <summary>
		/// Initialized before the constructor body runs, so it already holds the defaults if the
		/// file is missing or malformed.
		/// </summary>
		readonly StoredSettings json= new StoredSettings();

		public ConfigurationStoreFile()
		{
			string fileContent = null;
			var configFilePath = "";
			try
			{
				// The file is looked up beside the loaded assembly, not in the working directory;
				// e.g. an assembly in /opt/app/lib gives /opt/app/lib/ConfigurationStore.json.
				var assemblyPath = System.IO.Path.GetDirectoryName(typeof(ConfigurationStoreFile).Assembly.Location);
				configFilePath = System.IO.Path.Combine(assemblyPath, FileName);
				logger.Info("Uses ConfigurationStore file from: " + configFilePath);
				fileContent = System.IO.File.ReadAllText(configFilePath);
				// Keys absent from the JSON keep the StoredSettings field defaults, because the
				// serializer calls setters only for keys that are present; with default options,
				// key names must match the property names case-sensitively.
				json = System.Text.Json.JsonSerializer.Deserialize<StoredSettings>(fileContent);
			}
			catch (Exception ex)
			{
				// The exception is stored instead of rethrown, so a missing or bad file does not
				// stop construction, and callers can inspect Error.
				this.Error = ex;
				logger.Error(ex, "Error loading LLConfigurationstore: " + configFilePath);
			}
		}

		public string LLApplicationData { get
			{
				// Variables that cannot be expanded stay as literal text, e.g.
				// "%APPDATA%/MelteBex" is returned unchanged where APPDATA is not set.
				return Environment.ExpandEnvironmentVariables(json.LLApplicationData);
			}
		}
		public string LLApplicationDataLocal { get {
				return Environment.ExpandEnvironmentVariables(json.LLApplicationDataLocal);
			} }
		public string LLApplicationDataCommon { get {
				return Environment.ExpandEnvironmentVariables(json.LLApplicationDataCommon);
			} }

		public string MdgTechnologiesPath { get {
				return Environment.ExpandEnvironmentVariables(json.MdgTechnologiesPath);
			} }

		public bool HighlightAbstractElements { get {
				return json.HighlightAbstractElements;
			} }

		public bool SaveDiagramFrames { get {
				return json.SaveDiagramFrames;
			} }
		
		/// <summary>
		/// Shape of the JSON file; Error and ImplementingClassName are excluded from
		/// (de)serialization, so only the six settings are read.
		/// </summary>
		private class StoredSettings : IConfigurationStore
		{
			private Exception error;
			private string implementingClassName;

			[System.Text.Json.Serialization.JsonIgnore]
			public Exception Error
			{
				get
				{
					return error;
				}
				set
				{
					this.error = value;
				}
			}

			[System.Text.Json.Serialization.JsonIgnore]
			public string ImplementingClassName
			{
				get
				{
					return implementingClassName;
				}
				set
				{
					this.implementingClassName = value;
				}
			}

			public string LLApplicationData {get {
					return this.llApplicationData;
								} set { 
					this.llApplicationData = value;
								}
			}
			public string LLApplicationDataLocal {get {
					return this.llApplicationDataLocal;
									} set { 
					this.llApplicationDataLocal = value;
									}

			}
			public string LLApplicationDataCommon {get {
					return this.llApplicationDataCommon;
									} set { 
					this.llApplicationDataCommon = value;
									}

			}

			public string MdgTechnologiesPath {get {
					return this.mdgTechnologiesPath;
											}
				set { 
					this.mdgTechnologiesPath = value;
									}

			}

			public bool HighlightAbstractElements {get {
					return this.highlightAbstractElements;
					}
				set { 
					this.highlightAbstractElements = value;
					}

			}

			public bool SaveDiagramFrames {get {
					return this.saveDiagramFrames;
					}
				set { 
					this.saveDiagramFrames = value;
					}
					
			}
			
			string llApplicationData = @"%APPDATA%/" + ConfigurationStoreBase.VendorName;
			string llApplicationDataLocal= @"%LOCALAPPDATA%/" + ConfigurationStoreBase.VendorName;

			string llApplicationDataCommon=@"%COMMONAPPDATA%/" + ConfigurationStoreBase.VendorName;

			string mdgTechnologiesPath=@"%APPDATA%/MdgTechnologies";

			bool highlightAbstractElements = true;

			bool saveDiagramFrames = true;
		}
	}

	/// <summary>
	/// Resolves the three application-data folders through the runtime's special-folder lookup; the
	/// MDG path and both flags come straight from the shared JSON store.
	/// </summary>
	internal class ConfigurationStoreLinux : ConfigurationStoreBase
	{
		private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
		
		public  override string LLApplicationData { get
		{
			// ?? falls back only when TryGetSpecialFolderPath returns null, so a folder found on
			// the system always wins over the JSON value.
			string retVal = TryGetSpecialFolderPath(Environment.SpecialFolder.ApplicationData, logger) ?? base.LLApplicationData;
			return retVal;
		}}
		
		public  override string LLApplicationDataLocal { get {
			string retVal = TryGetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData, logger) ?? base.LLApplicationDataLocal;
			return retVal;
		} }
		
		public  override string LLApplicationDataCommon { get {
			string retVal = TryGetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData, logger) ?? base.LLApplicationDataCommon;
			return retVal;
		} }
	}

	/// <summary>
	/// Adds registry reads for the MDG path and both flags; each tries the EA64 key before the
	/// EA400 key and falls back to JSON.
	/// </summary>
	internal class ConfigurationStoreWin : ConfigurationStoreBase
	{
		private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		private const string HkCu_Sparx64_Ea = @"HKEY_CURRENT_USER\Software\Sparx Systems\EA64\EA";
		private const string HkCu_Sparx400_Ea = @"HKEY_CURRENT_USER\Software\Sparx Systems\EA400\EA";
		private const string HkCu_Sparx64_Ea_Options = @"HKEY_CURRENT_USER\Software\Sparx Systems\EA64\EA\OPTIONS";
		private const string HkCu_Sparx400_Ea_Options = @"HKEY_CURRENT_USER\Software\Sparx Systems\EA400\EA\OPTIONS";
		private const string HkCu_InstallPath = "Install Path";
		private const string HkCu_MdgTechnologies = "MDGTechnologies";
		private const string HkCu_HighLightAbstractElements = "HIGHLIGHT_ABSTRACT_OP";
		private const string HkCu_SaveDiagramFrames = "SAVE_IMAGE_FRAME";

		
		public  override string LLApplicationData { get
		{
			string retVal = TryGetSpecialFolderPath(Environment.SpecialFolder.ApplicationData, logger) ?? base.LLApplicationData;
			return retVal;
		}}
		
		public  override string LLApplicationDataLocal { get {
			string retVal = TryGetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData, logger) ?? base.LLApplicationDataLocal;
			return retVal;
		} }
		
		public  override string LLApplicationDataCommon { get {
			string retVal = TryGetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData, logger) ?? base.LLApplicationDataCommon;
			return retVal;
		} }
		
		public override string MdgTechnologiesPath { get {

			string mdgTechnologies = null;

			try {
				// Registry.GetValue returns null when the key or value is missing, and "as string"
				// also yields null for non-string values; either case moves on to the EA400 key.
				mdgTechnologies = Microsoft.Win32.Registry.GetValue(HkCu_Sparx64_Ea, HkCu_InstallPath, null) as string;
				if (string.IsNullOrEmpty(mdgTechnologies))
				{
					mdgTechnologies = Microsoft.Win32.Registry.GetValue(HkCu_Sparx400_Ea, HkCu_InstallPath, null) as string;
				}
			}
			catch (Exception ex)
			{
				logger.Warn("Error accessing MDG Technologies",ex.Message);
			}

			if(string.IsNullOrEmpty(mdgTechnologies)){
				logger.Warn("Executing without MDG Technologies path.");
			}else{
				// The MDG folder is the install folder plus MDGTechnologies, e.g. an Install Path
				// of C:\Tools\X gives C:\Tools\X\MDGTechnologies.
				return System.IO.Path.Combine(mdgTechnologies, HkCu_MdgTechnologies);
			}

			// Reached when neither key holds a value or the registry access threw; the JSON
			// setting is then used.
			return base.MdgTechnologiesPath;
		} }
		
		public override bool HighlightAbstractElements { get {

			string highLight = null;

			try {
				// The value is read as an object and turned into text, so a DWORD of 1 becomes
				// "1".
				var highlightValue = Microsoft.Win32.Registry.GetValue(HkCu_Sparx64_Ea_Options, HkCu_HighLightAbstractElements, null);
				if (highlightValue!= null)
				{
					highLight = highlightValue.ToString();
				}
				// EA400 is consulted only when EA64 gave no text; an EA64 value of 0 is final and
				// is not overridden by EA400.
				if (string.IsNullOrEmpty(highLight))
				{
					var highlightValue2 = Microsoft.Win32.Registry.GetValue(HkCu_Sparx400_Ea_Options, HkCu_HighLightAbstractElements, null);
					if (highlightValue2!= null)
					{
						highLight = highlightValue2.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				logger.Warn("Error accessing registry to define HighlightAbstractElements" + ex.Message);
			}

			if(string.IsNullOrEmpty(highLight)){
				logger.Warn("Executing without highlighting abstract elements");
			}else{
				// Only the exact text "1" means true; "0", "2" or "true" all give false rather
				// than the JSON default.
				return "1"==highLight;
			}

			return base.HighlightAbstractElements;
		}
		}

		/// <summary>
		/// Same lookup order and rules as HighlightAbstractElements, but for SAVE_IMAGE_FRAME:
		/// registry "1" is true, other non-empty text is false, and no value at all defers to JSON.
		/// </summary>
		public override bool SaveDiagramFrames { get {

			string save = null;

			try {
				var saveValue = Microsoft.Win32.Registry.GetValue(HkCu_Sparx64_Ea_Options,HkCu_SaveDiagramFrames , null);
				if (saveValue != null)
				{
					save= saveValue.ToString();
				}
				if (string.IsNullOrEmpty(save))
				{
					var saveValue2= Microsoft.Win32.Registry.GetValue(HkCu_Sparx400_Ea_Options, HkCu_SaveDiagramFrames, null);
					if (saveValue2 != null)
					{
						save= saveValue2.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				logger.Warn("Error accessing registry to define SaveDiagramFrames" + ex.Message);
			}

			if(string.IsNullOrEmpty(save)){
				logger.Warn("Executing without saving diagram frames");
			}else{
				return "1"==save;
			}

			return base.SaveDiagramFrames;
					
					}
		}
	}
}
