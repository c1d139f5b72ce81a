/*
 * Data contract for reading saved filters stored as two dictionaries keyed by string, one for
 * impacted elements and one for impacted diagrams. The serialized member names are
 * "impactedElements" and "impactedDiagrams". The three Invalid lists are static, so every instance
 * shares them and every construction replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    [DataContract]
    [Obsolete("Replaced by UserSavedFilters and only needed for deserialization of old legacy files.")]
    public class LegacyUserSavedFilters
    {
        private Dictionary<string, UserSavedFilter> impactedElements;
        private Dictionary<string, UserSavedFilter> impactedDiagrams;

        public static List<UserSavedFilter> InvalidElementFilters;
        public static List<UserSavedFilter> InvalidDiagramFilters;
        public static List<UserSavedFilter> InvalidOtherFilters;

        [DataMember(Name = "impactedElements")]
        public Dictionary<string, UserSavedFilter> ImpactedElements
        {
            get => this.impactedElements;
            set => this.impactedElements = value;
        }

        [DataMember(Name = "impactedDiagrams")]
        public Dictionary<string, UserSavedFilter> ImpactedDiagrams
        {
            get => this.impactedDiagrams;
            set => this.impactedDiagrams = value;
        }

        /// <summary>
        /// Both dictionaries must be non-null here. Union compares by reference, because
        /// UserSavedFilter defines no equality, so only the identical instance held under two keys
        /// collapses to one.
        /// </summary>
        public IEnumerable<UserSavedFilter> All => this.ImpactedElements.Values.Union(this.ImpactedDiagrams.Values);

        public LegacyUserSavedFilters()
        {
            ImpactedElements = new Dictionary<string, UserSavedFilter>();
            ImpactedDiagrams = new Dictionary<string, UserSavedFilter>();

            // Replaces the shared static lists, which discards anything collected through earlier
            // instances.
            InvalidElementFilters = new List<UserSavedFilter>();
            InvalidDiagramFilters = new List<UserSavedFilter>();
            InvalidOtherFilters = new List<UserSavedFilter>();
        }
    }
}
