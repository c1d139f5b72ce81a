/*
 * Holds the settings of one model source: connection strings, provider, schema, source flag, alias
 * and a model type selection view model. Init copies these from a ModelSourceInfo after
 * construction. Members marked XmlIgnore are left out of XML serialization and get their values
 * from that call. Equality looks only at the normalized provider and the original connection
 * string, so two items with different titles or aliases can still be equal.
 */
using System;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.ModelSourceConnector.Contract;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace AlraNex.Backend.Implementation.Models.Database
{
	public class ConfigurationItem : IConfigurationItem, IEquatable<IConfigurationItem>
	{
		private string _title;
		private string _connectionString;
		private DiffAndMergeVersion _diffAndMergeVersion;
		private string _modelSchema;
		private ModelSources _modelSourceFlag;
		private string _displayedConnectionString;
		private string _originalConnectionString;
		private string _alias;
		private string _providerName;
		private ModelDetails _modelDetails;
		private bool _isEmptyModel;
		private ModelSourceValidationResult _modelSourceValidationResult;
		private ModelTypeSelectionVm _modelTypeSelectionVm;

		public ConfigurationItem()
		{
			// Creates the nested objects so that Init can write into ModelTypeSelectionVm without
			// a null check.
			ModelDetails = new ModelDetails();
			ModelTypeSelectionVm = new ModelTypeSelectionVm();
			// initialize strings for serialization order purposes
			ModelSchema = string.Empty;
			ConnectionString = string.Empty;
			OriginalConnectionString = string.Empty;
			// Writes the field directly; the Alias setter would keep an empty string unchanged
			// anyway.
			_alias = string.Empty;
			Title = string.Empty;
			ModelSourceValidationResult = ModelSourceValidationResult.None;
		}

		/// <summary>
		/// Needs modelSourceInfo, its ConnectionDetails and ModelTypeSelectionVm to be non-null,
		/// since all are dereferenced. Title and ModelDetails are not touched. ConnectionString and
		/// OriginalConnectionString both take the raw string, while DisplayedConnectionString takes
		/// the sanitized form.
		/// </summary>
		public void Init(ModelSourceInfo modelSourceInfo, DiffAndMergeVersion diffAndMergeVersion, string alias = null)
		{
			ProviderName = modelSourceInfo.ConnectionDetails.ProviderName;
			ConnectionString = modelSourceInfo.ConnectionDetails.ConnectionString;
			DisplayedConnectionString = modelSourceInfo.ConnectionDetails.SanitizedConnectionString;
			OriginalConnectionString = modelSourceInfo.ConnectionDetails.ConnectionString;
			ModelSchema = modelSourceInfo.ModelSchema;
			ModelSourceFlag = modelSourceInfo.ModelSourceFlag;
			IsEmptyModel = modelSourceInfo.IsEmptyModel;
			ModelSourceValidationResult = modelSourceInfo.ModelSourceValidationResult;
			DiffAndMergeVersion = diffAndMergeVersion;
			// A null alias is stored as empty; longer aliases are cut by the Alias setter.
			Alias = alias ?? string.Empty;

			ModelTypeSelectionVm.ModelSchema = modelSourceInfo.ModelSchema;
			ModelTypeSelectionVm.TypeDescription = modelSourceInfo.TypeDescription;
			ModelTypeSelectionVm.VisibleInUI = modelSourceInfo.VisibleInUI;
		}

		public string Title
		{
			get => _title;
			set => _title = value;
		}

		public string ConnectionString
		{
			get => _connectionString;
			set => _connectionString = value;
		}

		public DiffAndMergeVersion DiffAndMergeVersion
		{
			get => _diffAndMergeVersion;
			set => _diffAndMergeVersion = value;
		}

		public string ModelSchema
		{
			get => _modelSchema;
			set => _modelSchema = value;
		}

		public ModelSources ModelSourceFlag
		{
			get => _modelSourceFlag;
			set => _modelSourceFlag = value;
		}

		/// <summary>
		/// Falls back to ConnectionString when no displayed string is set, for example when the
		/// sanitized string was null or empty.
		/// </summary>
		public string DisplayedConnectionString
		{
			get => ReturnConnectionStringIfNullOrEmpty(_displayedConnectionString);
			set => _displayedConnectionString = value;
		}

		/// <summary>
		/// Uses the same fallback, so Equals compares ConnectionString when no original string is
		/// stored.
		/// </summary>
		public string OriginalConnectionString
		{
			get => ReturnConnectionStringIfNullOrEmpty(_originalConnectionString);
			set => _originalConnectionString = value;
		}

		public string Alias
		{
			get => _alias;
			// Keeps at most ten characters, so "ABCDEFGHIJKL" becomes "ABCDEFGHIJ". Null and empty
			// values are stored unchanged.
			set
			{
				// Check length in set so that it is always valid regardless where it is set.
				if (!string.IsNullOrEmpty(value) && value.Length > 10)
				{
					_alias = value.Substring(0, 10);
				}
				else
				{
					_alias = value;
				}
			}
		}

		/// <summary>
		/// The value is initialized on GetModelSourceInfo and returned with first SessionCreated.
		/// </summary>
		[XmlIgnore]
		public string ProviderName
		{
			get => _providerName;
			set => _providerName = value;
		}

		[XmlIgnore]
		public ModelDetails ModelDetails
		{
			get => _modelDetails;
			set => _modelDetails = value;
		}

		/// <summary>
		/// The value is initialized on GetModelSourceInfo and returned with first SessionCreated.
		/// </summary>
		[XmlIgnore]
		public bool IsEmptyModel
		{
			get => _isEmptyModel;
			private set => _isEmptyModel = value;
		}

		/// <summary>
		/// The value is initialized on GetModelSourceInfo and returned with first SessionCreated.
		/// </summary>
		[XmlIgnore]
		public ModelSourceValidationResult ModelSourceValidationResult
		{
			get => _modelSourceValidationResult;
			private set => _modelSourceValidationResult = value;
		}

		/// <summary>
		/// The value is initialized on GetModelSourceInfo and returned with first SessionCreated.
		/// </summary>
		[XmlIgnore]
		public ModelTypeSelectionVm ModelTypeSelectionVm
		{
			get => _modelTypeSelectionVm;
			set => _modelTypeSelectionVm = value;
		}

		private string ReturnConnectionStringIfNullOrEmpty(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return ConnectionString;
			}

			return s;
		}

		#region Implementation of IEquatable<IConfigurationItem>

		public bool Equals(IConfigurationItem other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return
				string.Equals(GetFullProvider(ProviderName), GetFullProvider(other.ProviderName)) &&
				string.Equals(OriginalConnectionString, other.OriginalConnectionString);
		}

		private string GetFullProvider(string provider)
		{
			if (provider is null)
			{
				return null;
			}

			provider = provider.Trim();
			if (!provider.EndsWith("://"))
			{
				provider += "://";
			}

			return provider;
		}

		public override bool Equals(object obj)
		{
			if(obj is null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Requires the exact runtime type, so a subclass instance never equals a
			// ConfigurationItem here, even with the same values.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((IConfigurationItem)obj);
		}

		public override int GetHashCode()
		{
			// returning same value so that reference comparison is done instead for better performance
			return 0;
		}

		/// <summary>
		/// Uses the static object.Equals, which returns true for two nulls, false when only one
		/// side is null, and otherwise calls the overridden Equals(object).
		/// </summary>
		public static bool operator ==(ConfigurationItem left, ConfigurationItem right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(ConfigurationItem left, ConfigurationItem right)
		{
			return !Equals(left, right);
		}

		#endregion

		
	}
}
