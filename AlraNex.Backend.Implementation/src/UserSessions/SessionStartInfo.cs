using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Backend.Implementation.UserSessions
{
    public class SessionStartInfo
    {
        /// <summary>
        /// Three is only the initial capacity; the list can grow to hold any number of models.
        /// </summary>
        private List<ModelConfiguration> models = new List<ModelConfiguration>(3);
        private HashSet<string> reviewed = new HashSet<string>();

        public bool IsThreeWay { get; set; } = false;

        public PerspectiveEnum Perspective { get; set; }
        public string? ImpactedElementsFilter { get; set; }
        public string? ImpactedDiagramsFilter { get; set; }

        /// <summary>
        /// The setters are private, so callers fill the existing list and set instead of replacing
        /// them.
        /// </summary>
        public List<ModelConfiguration> Models { get => models; private set => models = value; }
        public HashSet<string> Reviewed { get => reviewed; private set => reviewed = value; }

        //the flag, which determines, if the previous state of the session should be used
        public bool RememberSession { get; set; }

        // the Startup mode (auto-merge flags)
        public StartupMode? StartupMode { get; set; }

        // filter for targeted merge
        public List<Identifier>? Filter { get; set; }

        // flag that show if violations exists, this is used to display the notification about violations with the option to start same session with violation check
        public bool HasViolations { get; set; }

        /// <summary>
        /// This has no initializer and stays null until assigned, unlike Models and Reviewed.
        /// </summary>
        public List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides { get; set; }

        //to hold the info around pending session start.
        public IAlraNexSession? PendingSessionToStart { get; set; }

        //Note: In some cases (non-routing) scenario, where other part of the system starts the session, this may need to be set to false.
        public bool CheckForOutdatedSession { get; set; } = true;
    }
}
