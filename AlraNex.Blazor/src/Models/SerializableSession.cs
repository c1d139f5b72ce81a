/*
 * Captures a session's three model configurations, each as an alias, a connection string and a
 * model type id. The data contract form lets serializers store and restore them.
 */
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Interfaces;

namespace AlraNex.Blazor.Models
{
   [DataContract]
   public class SerializableSession
   {
      public SerializableSession() { }

      public SerializableSession(IAlraNexSession session) : this()
      {
         // The session's Base, Theirs and Mine entries, and their types, must be non-null, or the
         // constructor throws.
         Base = new Config {Alias = session.Base.Alias, ConnectionString = session.Base.ConnectionString, ModelType = session.Base.Type.Id};
         // Theirs is stored as A and Mine as B.
         A = new Config { Alias = session.Theirs.Alias, ConnectionString = session.Theirs.ConnectionString, ModelType = session.Theirs.Type.Id };
         B = new Config { Alias = session.Mine.Alias, ConnectionString = session.Mine.ConnectionString, ModelType = session.Mine.Type.Id };
      }
      
      /// <summary>
      /// Each config starts as an empty instance, so an object made with the parameterless
      /// constructor has no null configs.
      /// </summary>
      [DataMember]
      public SerializableSession.Config Base { get; private set; } = new Config();

      [DataMember]
      public Config A { get; private set; } = new Config();

      [DataMember]
      public Config B { get; private set; } = new Config();

      [DataMember]
      public bool IsThreeWaySession { get; private set; }

      public class Config
      {
         public string Alias { get; set; }
         public string ConnectionString { get; set; }
         public string ModelType { get; set; }
      }
   }
}
