/*
 * Holds the state of one diff or merge session: the startup mode and permission flags, the
 * configuration item for each compared version, filters, merge decision overrides, custom merge
 * values, reviewed elements and review comments. Base, Theirs, Mine and Merged each pick an item
 * from ConfigurationList by its DiffAndMergeVersion, and IsThreeWaySession, the aliases and
 * HasAnyRawUmM build on those lookups. Custom merge values form a three-level tree of element
 * guid, section and property id; AddCustomMergeValue grows it and RemoveCustomMergeValue prunes
 * it. Review comments are grouped per element guid, and the add and delete methods keep those
 * groups and the HasReviewCommentsChanges flag in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.GitIntegration;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Models
{
    public class AlraNexSession : Backend.DataContracts.Interfaces.IAlraNexSession
    {
        private bool _isSingleFileSession;
        public bool IsSingleFileSession
        {
            get => _isSingleFileSession;
            set => _isSingleFileSession = value;
        }

        private bool _outputFileProvidedByUser;
        public bool OutputFileProvidedByUser
        {
            get => _outputFileProvidedByUser;
            set => _outputFileProvidedByUser = value;
        }

        private string _version;
        public string Version 
        { 
            get => _version;
            set => _version = value;
        }

        private StartupMode _startupMode;
        public StartupMode StartupMode
        {
            get => _startupMode;
            set => _startupMode = value;
        }

        private List<IConfigurationItem> _configurationList;
        public List<IConfigurationItem> ConfigurationList
        {
            get => _configurationList;
            private set => _configurationList = value;
        }

        private List<Identifier> _filter;
        public List<Identifier> Filter
        {
            get => _filter; 
            set => _filter = value;
        }

        private List<KeyValuePair<Identifier, Branch>> _mergeDecisionOverrides;
        public List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides
        {
            get => _mergeDecisionOverrides;
            set => _mergeDecisionOverrides = value;
        }

        private ClientSessionUIConfiguration _uiConfiguration;
        public ClientSessionUIConfiguration UIConfiguration
        {
            get => _uiConfiguration;
            set => _uiConfiguration = value;
        }
        
        private List<CustomMergeValuesElements> _customMergeValuesList;
        public List<CustomMergeValuesElements> CustomMergeValuesList
        {
            get => _customMergeValuesList;
            set => _customMergeValuesList = value;
        }

        private HashSet<string> _reviewedElements;
        public HashSet<string> ReviewedElements
        {
            get => _reviewedElements;
            set => _reviewedElements = value;
        }

        private Version _singleFileSessionWeltaTroVersion;
        public Version SingleFileSessionWeltaTroVersion
        {
            get => _singleFileSessionWeltaTroVersion; 
            set => _singleFileSessionWeltaTroVersion = value;
        }
        
        private GitFileStatus _gitFileStatus;
        public GitFileStatus GitFileStatus
        {
            get => _gitFileStatus; 
            set => _gitFileStatus = value;
        }
        
        private bool _allowNewSession;

        public bool AllowNewSession
        {
            get => _allowNewSession;
            set => _allowNewSession = value;
        }

        /// <summary>
        /// Is storing the session allowed?
        /// </summary>
        private bool _allowSessionSave;

        public bool AllowSessionSave
        {
            get => _allowSessionSave;
            set => _allowSessionSave = value;
        }

        private bool _allowSwitchBetweenDiffAndMergeMode;
        public bool AllowSwitchBetweenDiffAndMergeMode
        {
            get => _allowSwitchBetweenDiffAndMergeMode;
            set => _allowSwitchBetweenDiffAndMergeMode = value;
        }

        private bool _outputFixed;
        public bool OutputFixed
        {
            get => _outputFixed;
            set => _outputFixed = value;
        }

        private GitArguments _gitArgsOriginalFile;
        public GitArguments GitArgsOriginalFile
        {   
            get => _gitArgsOriginalFile;
            private set => _gitArgsOriginalFile = value;
        }
        
        private GitArguments _gitArgsOtherFile;
        public GitArguments GitArgsOtherFile
        { 
            get => _gitArgsOtherFile;
            private set => _gitArgsOtherFile = value;
        }

        private List<ReviewComments> _reviewCommentsList;
        public List<ReviewComments> ReviewCommentsList
        {
            get => _reviewCommentsList;
            set => _reviewCommentsList = value;
        }

        private DateTime _dateTimeStartedLoading;
        public DateTime DateTimeStartedLoading
        {
            get => _dateTimeStartedLoading;
            set => _dateTimeStartedLoading = value;
        }

        private DateTime _dateTimeFinishedLoading;
        public DateTime DateTimeFinishedLoading
        {
            get => _dateTimeFinishedLoading;
            set => _dateTimeFinishedLoading = value;
        }

        private bool _hasReviewCommentsChanges;
        public bool HasReviewCommentsChanges
        {
            get => _hasReviewCommentsChanges;
            set => _hasReviewCommentsChanges = value;
        }

        private bool _hasUserChanges;
        public bool HasUserChanges
        {
            get => _hasUserChanges;
            set => _hasUserChanges = value;
        }

        /// <summary>
        /// Each of these four lookups returns the first item in ConfigurationList whose
        /// DiffAndMergeVersion matches, or null when none does. A second item with the same version
        /// is never seen. In this class only the constructor assigns ConfigurationList, because its
        /// setter is private.
        /// </summary>
        public IConfigurationItem Base => ConfigurationList.FirstOrDefault(i => i.DiffAndMergeVersion == DiffAndMergeVersion.Base);
        public IConfigurationItem Theirs => ConfigurationList.FirstOrDefault(i => i.DiffAndMergeVersion == DiffAndMergeVersion.Theirs);
        public IConfigurationItem Mine => ConfigurationList.FirstOrDefault(i => i.DiffAndMergeVersion == DiffAndMergeVersion.Mine);
        public IConfigurationItem Merged => ConfigurationList.FirstOrDefault(i => i.DiffAndMergeVersion == DiffAndMergeVersion.Merged);
        /// <summary>
        /// The constructor starts every session in Merge mode, so DiffMode is false until
        /// StartupMode is set to Diff.
        /// </summary>
        public bool DiffMode => StartupMode == StartupMode.Diff;
        
        /// <summary>
        /// Sets the defaults: Merge mode, not a single-file session, and new sessions, session
        /// saving and mode switching all allowed. ReviewedElements and GitFileStatus are not
        /// assigned here and stay null, which is why IsReviewed checks for null.
        /// </summary>
        public AlraNexSession()
        {
            IsSingleFileSession = false;
            StartupMode = StartupMode.Merge;
            ConfigurationList = new List<IConfigurationItem>();
            UIConfiguration = new ClientSessionUIConfiguration();
            GitArgsOriginalFile = new GitArguments();
            GitArgsOtherFile = new GitArguments();
            Filter = new List<Identifier>();
            // A parameterless Version is 0.0. It stays at that value until a single-file session
            // sets a real version.
            SingleFileSessionWeltaTroVersion = new Version();
            MergeDecisionOverrides = new List<KeyValuePair<Identifier, Branch>>();
            ReviewCommentsList = new List<ReviewComments>();
            CustomMergeValuesList = new List<CustomMergeValuesElements>();
            AllowNewSession = true;

            AllowSessionSave = true;
            AllowSwitchBetweenDiffAndMergeMode = true;
            Version = "3";
        }

        /// <summary>
        /// Needs Base, Mine and Theirs all present, and Base must not equal Theirs under the item
        /// type's Equals. If Base and Theirs are the same item, the session counts as two-way even
        /// though all three lookups succeed.
        /// </summary>
        public bool IsThreeWaySession => Base != null && Mine != null
                                                      && Theirs != null && !Base.Equals(Theirs);

        /// <summary>
        /// Falls back to "A" when Theirs is missing or its Alias is null. AliasB falls back to "B"
        /// in the same way for Mine.
        /// </summary>
        public string AliasA => Theirs?.Alias ?? "A";
        public string AliasB => Mine?.Alias ?? "B";

        public bool HasAnyRawUmM()
        {
            return Base.ModelSchema == "rawumm://" || Mine.ModelSchema == "rawumm://" || Theirs.ModelSchema == "rawumm://";
        }

        /// <summary>
        /// Returns false, not an exception, while ReviewedElements is still null.
        /// </summary>
        public bool IsReviewed(string guid)
        {
            return ReviewedElements != null && ReviewedElements.Contains(guid);
        }
        
        /// <summary>
        /// Inserts or updates a value by walking from element guid to section to property id,
        /// creating any missing level on the way. At each level only the first match is used. For
        /// example, adding (g1, s1, p1, "x") and then (g1, s1, p1, "y") leaves a single value "y".
        /// Adding (g1, s2, p1, "z") after that gives g1 a second section.
        /// </summary>
        public void AddCustomMergeValue(string guid, string section, string propertyId, string customValue)
        {
            var elements = CustomMergeValuesList.Where(i => i.Guid == guid).FirstOrDefault();
            if (elements == null)
            {
                CustomMergeValuesList.Add(new CustomMergeValuesElements
                {
                    Guid = guid,
                    Sections = new List<CustomMergeValuesSections>()
                    {
                        new CustomMergeValuesSections
                        {
                            Section = section,
                            Values = new List<CustomMergeValue> { new CustomMergeValue { PropertyId = propertyId, Value = customValue } }
                        }
                    }
                });
            }
            else
            {
                var customSection = elements.Sections.Where(i => i.Section == section).FirstOrDefault();

                if (customSection == null)
                {
                    elements.Sections.Add(new CustomMergeValuesSections
                    {
                        Section = section,
                        Values = new List<CustomMergeValue> { new CustomMergeValue { PropertyId = propertyId, Value = customValue } }
                    });
                }
                else
                {
                    // An existing property only has its Value replaced, so each property id stays
                    // unique within its section.
                    var customValuePropertyId = customSection.Values.Where(x => x.PropertyId == propertyId).FirstOrDefault();

                    if (customValuePropertyId == null)
                    {
                        customSection.Values.Add(new CustomMergeValue { PropertyId = propertyId, Value = customValue });
                    }
                    else
                    {
                        customValuePropertyId.Value = customValue;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same guid, section and property path as AddCustomMergeValue. It returns
        /// quietly as soon as any level is missing. After removing the value it prunes the parents
        /// that became empty, so no empty section or element is left in the list. Any exception is
        /// logged as a warning and swallowed, so the caller gets no signal that the call failed.
        /// </summary>
        public void RemoveCustomMergeValue(string guid, string sectionId, string propertyId, ILogger logger)
        {
            try
            {
                var element = CustomMergeValuesList.Where(x => x.Guid == guid).FirstOrDefault();
                if (element == null)
                {
                    return;
                }

                var section = element?.Sections.Where(x => x.Section == sectionId).FirstOrDefault();
                if (section == null)
                {
                    return;
                }

                var customValue = section?.Values.Where(x => x.PropertyId == propertyId).FirstOrDefault();
                if (customValue == null)
                {
                    return;
                }

                section.Values.Remove(customValue);

                // The section is dropped first. The element is checked only after one of its
                // sections has been removed, because that is the only way this call can leave it
                // empty.
                if (section.Values.Count == 0)
                {
                    element.Sections.Remove(section);

                    if (element.Sections.Count == 0)
                    {
                        CustomMergeValuesList.Remove(element);
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogWarning(e, e.Message);
            }
        }
        
        /// <summary>
        /// Checks only whether a group exists for the guid, not how many comments it holds.
        /// DeleteReviewComment removes empty groups, so a group created through these methods
        /// normally holds at least one comment.
        /// </summary>
        public bool HasElementAnyReviewComments(string guid)
        {
            return ReviewCommentsList.Where(x => x.Guid == guid).Any();
        }

        /// <summary>
        /// Counts comments across all groups through GetAllReviewComments, so a leftover empty
        /// group would not make this true.
        /// </summary>
        public bool HasReviewComments()
        {
            return GetAllReviewComments().Any();
        }

        public int GetNumReviewComments()
        {
            return GetAllReviewComments().Count();
        }

        /// <summary>
        /// Removes the comment from its element's group, if that group exists. It then drops every
        /// group that has no comments, not only this element's group. HasReviewCommentsChanges is
        /// set even when nothing matched, so any delete call marks the comments as changed.
        /// </summary>
        public void DeleteReviewComment(ReviewComment comment)
        {
            var reviewComments = ReviewCommentsList.Where(x => x.Guid == comment.ElementGuid).FirstOrDefault();
            if (reviewComments != null)
            {
                reviewComments.Comments.Remove(comment);
            }

            //Cleanup empty Rc elements. We don't want to store this...
            ReviewCommentsList.RemoveAll(x => !x.Comments.Any());
            HasReviewCommentsChanges = true;
        }
        /// <summary>
        /// Creates the group for comment.ElementGuid on first use, so each guid has at most one
        /// group when comments are added through this method. The comment is always added and the
        /// changed flag is always set.
        /// </summary>
        public void AddReviewComment(ReviewComment comment)
        {
            var reviewComments = ReviewCommentsList.Where(x => x.Guid == comment.ElementGuid).FirstOrDefault();
            if (reviewComments == null)
            {
                {
                    reviewComments = new ReviewComments
                    {
                        Guid = comment.ElementGuid
                    };
                    ReviewCommentsList.Add(reviewComments);
                }
            }

            reviewComments.Comments.Add(comment);
            HasReviewCommentsChanges = true;
        }

        /// <summary>
        /// The result is lazy: every Any or Count call walks ReviewCommentsList again, and it
        /// reflects the list at the time it is enumerated, not when it was fetched.
        /// </summary>
        public IEnumerable<ReviewComment> GetAllReviewComments()
        {
            return ReviewCommentsList.SelectMany(x => x.Comments);
        }
    }
}
