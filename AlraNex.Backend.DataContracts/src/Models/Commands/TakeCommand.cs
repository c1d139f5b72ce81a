using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
    /// <summary>
    /// A recorded take, as held in the session configuration's TakeCommands. Type decides which
    /// fields apply.
    /// </summary>
    public class TakeCommand
    {
        public enum TakeType
        {
            UseFromBranch,
            TakeProperties
        }

        /// <summary>
        /// Both lists start empty, so a command built without a copying constructor never exposes
        /// null lists unless a setter assigns null.
        /// </summary>
        private List<string> _propertiesGuids = new List<string>();
        private List<string> _taggedValuesGuids = new List<string>();
        /// <summary>
        /// Set once at construction from local-time ticks, in 100-nanosecond units. The setter lets
        /// a deserialized command keep its stored time.
        /// </summary>
        private long _timestamp = DateTime.Now.Ticks;

        public TakeCommand()
        {
        }

        /// <summary>
        /// Sets Type, Branch, both id lists and ParentGuid. UseAll, UseRecursive and both queries
        /// keep their defaults.
        /// </summary>
        public TakeCommand(TakePropertiesCommand command) : this()
        {
            Type = TakeCommand.TakeType.TakeProperties;
            Branch = command.Branch;
            PropertiesGuids = command.Properties;
            TaggedValuesGuids = command.TaggedValues;
            ParentGuid = command.ParentElementGuid;
        }

        /// <summary>
        /// ToList throws ArgumentNullException if Elements is null. The chosen element ids are
        /// stored in PropertiesGuids as a new list.
        /// </summary>
        public TakeCommand(ClientPostCommand command) : this()
        {
            Type = TakeType.UseFromBranch;
            Branch = command.Branch;
            PropertiesGuids = command.Elements.ToList();
            UseAll = command.UseAll;
            UseRecursive = command.UseRecursive;
            TakeQueryMatchingElementsOnly = command.TakeQueryMatchingElementsOnly;
            // Queries are copied only in query mode. Otherwise both stay null, even if the request
            // carried them.
            if (command.TakeQueryMatchingElementsOnly)
            {
                ElementsQuery = command.ElementsQuery;
                DiagramsQuery = command.DiagramsQuery;
            }
        }

        /// <summary>
        /// The type of the take command
        /// </summary>
        public TakeType Type { get; set; }

        /// <summary>
        /// The identifier of the element which properties belong to 
        /// </summary>
        /// <see cref="TakeType.TakeProperties"/>
        public string ParentGuid { get; set; }

        /// <summary>
        /// The identifier of the properties to take (Normal Properties)
        /// This is only to use at TakeProperties Take Type
        /// </summary>
        /// <see cref="TakeType.TakeProperties"/>
        public List<string> PropertiesGuids
        {
            get { return _propertiesGuids; }
            set { _propertiesGuids = value; }
        }

        /// <summary>
        /// The identifier of the properties to take (TaggedValues)
        /// This is only to use at TakeProperties Take Type
        /// </summary>
        /// <see cref="TakeType.TakeProperties"/>
        public List<string> TaggedValuesGuids
        {
            get { return _taggedValuesGuids; }
            set { _taggedValuesGuids = value; }
        }

        /// <summary>
        /// If the take type is Element, it is specified if all elements and diagrams should be taken
        /// </summary>
        public bool UseAll { get; set; }

        /// <summary>
        /// If the take type is Element, it is specified if it should be recursive (if taken element has child elements).
        ///
        /// "False" means element only will be taken and not its child elements
        /// </summary>
        public bool UseRecursive { get; set; }

        /// <summary>
        /// Query builder in case of TakeType is UseFromBranch and A4Client want to take elements using a Query instead of the ids
        /// </summary>
        public ImpactedElementsQuery ElementsQuery { get; set; }

        /// <summary>
        /// Query builder in case of TakeType is UseFromBranch and A4Client want to take diagrams using a Query 
        /// </summary>
        public ImpactedElementsQuery DiagramsQuery { get; set; }

        /// <summary>
        /// The branch id from where the elements or properties are taken
        /// </summary>
        /// <see cref="TakeType.UseFromBranch"/>
        /// <see cref="TakeType.TakeProperties"/>
        public Branch Branch { get; set; }

        /// <summary>
        /// If the use type command is by query or not
        /// This will be check in case of the query to take contains Takes for diagrams or elements
        /// </summary>
        public bool TakeQueryMatchingElementsOnly { get; set; }

        /// <summary>
        /// The take timestamp
        /// </summary>
        public long Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
