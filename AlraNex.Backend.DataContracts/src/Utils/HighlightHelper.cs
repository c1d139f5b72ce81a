/*
 * Turns a DiffState into a space-separated string of class names, adding one ds- class for each
 * flag that HasState reports, so diff output can be styled per state.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class HighlightHelper
    {
        /// <summary>
        /// Flags are checked in a fixed order, so a state that has both Moved and Modified gives
        /// "ds-moved ds-modified". A state with none of the tested flags gives an empty string.
        /// </summary>
        public static string GetDiffStateClass(DiffState diffState)
        {
            var classes = new List<string>();
            if (diffState.HasState(DiffState.Unknown))
            {
                classes.Add("ds-unknown");
            }

            if (diffState.HasState(DiffState.Unmodified))
            {
                classes.Add("ds-unmodified");
            }

            if (diffState.HasState(DiffState.Moved))
            {
                classes.Add("ds-moved");
            }

            if (diffState.HasState(DiffState.Modified))
            {
                classes.Add("ds-modified");
            }

            if (diffState.HasState(DiffState.SubElementModified))
            {
                classes.Add("ds-subelementmodified");
            }

            if (diffState.HasState(DiffState.New))
            {
                classes.Add("ds-new");
            }

            if (diffState.HasState(DiffState.Removed))
            {
                classes.Add("ds-removed");
            }

            if (diffState.HasState(DiffState.Nonexistence))
            {
                classes.Add("ds-nonexistence");
            }

            return string.Join(" ", classes);
        }
    }
}
