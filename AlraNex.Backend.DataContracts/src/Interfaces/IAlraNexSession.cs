/*
 * Contract for the state of one diff-and-merge session. It holds the configuration items Base,
 * Theirs, Mine and Merged together with ConfigurationList, user filters, per-element branch
 * overrides, custom merge values, review comments and reviewed elements. It also carries the
 * startup mode, the Git arguments, single-file session details, load timestamps, and flags
 * controlling new sessions, saving and mode switching. HasUserChanges and HasReviewCommentsChanges
 * are settable flags kept beside the data.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using AlraNex.Configuration.Shared;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.GitIntegration;
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IAlraNexSession
    {
        List<Identifier> Filter { get; set; }

        /// <summary>
        /// A list of pairs rather than a dictionary, so an identifier is not forced to appear only
        /// once.
        /// </summary>
        List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides { get; set; }

        bool OutputFileProvidedByUser { get; set; }

        ClientSessionUIConfiguration UIConfiguration { get; set; }

        HashSet<string> ReviewedElements { get; set; }

        List<CustomMergeValuesElements> CustomMergeValuesList { get; set; }

        /// <summary>
        /// Custom values are addressed by element guid, section and property id, and removal takes
        /// the same three keys plus a logger.
        /// </summary>
        void AddCustomMergeValue(string guid, string section, string propertyId, string customValue);

        void RemoveCustomMergeValue(string guid, string section, string propertyId, ILogger logger);

        bool HasElementAnyReviewComments(string elementGuid);

        void AddReviewComment(ReviewComment comment);

        void DeleteReviewComment(ReviewComment comment);

        bool HasReviewComments();

        int GetNumReviewComments();

        IEnumerable<ReviewComment> GetAllReviewComments();

        bool IsReviewed(string guid);

        IConfigurationItem Base { get; }

        IConfigurationItem Theirs { get; }

        IConfigurationItem Mine { get; }

        IConfigurationItem Merged { get; }

        StartupMode StartupMode { get; set; }
        GitFileStatus GitFileStatus { get; set; }

        /// <summary>
        /// Read-only, unlike the settable flags around it, so an implementation derives it.
        /// </summary>
        bool DiffMode { get; }

        bool AllowNewSession { get; set; }

        bool AllowSessionSave { get; set; }

        bool AllowSwitchBetweenDiffAndMergeMode { get; set; }

        bool OutputFixed { get; set; }

        bool IsThreeWaySession { get; }

        GitArguments GitArgsOriginalFile { get; }

        GitArguments GitArgsOtherFile { get; }

        bool IsSingleFileSession { get; set; }

        Version SingleFileSessionWeltaTroVersion { get; set; }
        string Version { get; set; }
        List<IConfigurationItem> ConfigurationList { get; }
        string AliasA { get; }
        string AliasB { get; }

        DateTime DateTimeStartedLoading { get; set; }

        DateTime DateTimeFinishedLoading { get; set; }

        bool HasReviewCommentsChanges { get; set; }

        bool HasUserChanges { get; set; }

        bool HasAnyRawUmM();

        /// <summary>
        /// Stored as a settable list beside the Add, Delete and count methods for review comments
        /// above.
        /// </summary>
        List<ReviewComments> ReviewCommentsList { get; set; }
    }
}
