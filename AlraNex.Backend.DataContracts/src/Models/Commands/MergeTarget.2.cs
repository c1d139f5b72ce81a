/*
 * Describes where merged output goes: a connection string, a model type, and whether the target is
 * a database. It also records whether to generate the output path. The DataMember names set the
 * serialized keys.
 */
using AlraNex.Backend.DataContracts.Models.Configurations;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class MergeTarget
	{
		private string _connectionString;
		private ModelTypeVm _modelType;
		private bool _isDatabase;
		private bool _generateOutputPath;

		[DataMember(Name = "connectionString")]
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		[DataMember(Name = "modelType")]
		public ModelTypeVm ModelType
		{
			get { return _modelType; }
			set { _modelType = value; }
		}

		[DataMember(Name = "isDatabase")]
		public bool IsDatabase
		{
			get { return _isDatabase; }
			set { _isDatabase = value; }
		}

		[DataMember(Name = "generateOutputPath")]
		public bool GenerateOutputPath
		{
			get { return _generateOutputPath; }
			set { _generateOutputPath = value; }
		}

		/// <summary>
		/// IsFile has no field and is always the negation of IsDatabase, so exactly one of the two
		/// is true; by default IsDatabase is false and IsFile is true.
		/// </summary>
		public bool IsFile => !IsDatabase;
	}
}
