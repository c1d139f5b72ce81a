/*
 * Copies a live IAlraNexSession into a plain snapshot that serializers can store: three Config
 * records of alias, connection string and model type id, plus the three-way flag. The
 * parameterless constructor gives empty configs, which is what CommonUserSettings.DefaultSession
 * holds. The other constructor copies the session's Base, Theirs and Mine sides into Base, A and
 * B.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.ModelSourceConnector.Contract;

namespace AlraNex.Settings.Models
{
    public class Config
    {
        private string _alias;
        private string _connectionString;
        private string _modelType;

        public string Alias { get => _alias; set => _alias = value; }
        public string ConnectionString { get => _connectionString; set => _connectionString = value; }
        public string ModelType { get => _modelType; set => _modelType = value; }
    }

    /// <summary>
    /// With DataContract on the class, DataContractSerializer writes only members marked
    /// DataMember, here the four public properties.
    /// </summary>
    [DataContract]
    public class SerializableSession
    {
        /// <summary>
        /// Each Config starts non-null but with null fields, so a default session has all three
        /// sides present yet empty.
        /// </summary>
        private Config _base = new Config();

        private Config _A = new Config();

        private Config _B = new Config();

        private bool _isThreeWaySession;
        [DataMember]
        public Config Base { get => _base; set => _base = value; }
        [DataMember]
        public Config A { get => _A; set => _A = value; }
        [DataMember]
        public Config B { get => _B; set => _B = value; }
        [DataMember]
        public bool IsThreeWaySession { get => _isThreeWaySession; set => _isThreeWaySession = value; }

        public SerializableSession()
        {
        }

        /// <summary>
        /// Mind the mapping: Theirs goes to A and Mine goes to B, while Base keeps its name.
        /// </summary>
        public SerializableSession(IAlraNexSession session) : this()
        {
            // Stores the type's Id rather than the type object, so each Config keeps only strings.
            Base = new Config()
            {
                Alias = session.Base.Alias,
                ConnectionString = session.Base.ConnectionString,
                ModelType = session.Base.Type.Id
            };
            A = new Config()
            {
                Alias = session.Theirs.Alias,
                ConnectionString = session.Theirs.ConnectionString,
                ModelType = session.Theirs.Type.Id
            };
            B = new Config()
            {
                Alias = session.Mine.Alias,
                ConnectionString = session.Mine.ConnectionString,
                ModelType = session.Mine.Type.Id
            };
            // Copied as is. Base is filled from session.Base whether or not the session is
            // three-way.
            IsThreeWaySession = session.IsThreeWaySession;
        }
    }
}
