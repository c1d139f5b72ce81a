using System;

namespace AlraNex.Packager.Mpms
{
    /// <summary>
    /// Represents the dependency node in the graph.
    /// </summary>
    public class GraphNodeViewModel
    {
        private const int CUT_STRING_AREA = 50;
        private string _Id;
        private string _Name;
        private string _DisplayName;
        private bool _ReadOnly;

        /// <summary>
        /// The id of the artifact
        /// </summary>
        public string Id
        {
            get => _Id;
            internal set => _Id = value;
        }

        /// <summary>
        /// The name of the artifact
        /// </summary>
        public string Name
        {
            get => _Name;
            internal set => _Name = value;
        }

        /// <summary>
        /// The name of the artifact
        /// </summary>
        public string DisplayName
        {
            get => _DisplayName;
            internal set => _DisplayName = value;
        }

        /// <summary>
        /// Is Readonly?
        /// </summary>
        public bool ReadOnly
        {
            get => _ReadOnly;
            set => _ReadOnly = value;
        }

        /// <summary>
        /// The constructor of the graphnodeviewmodel
        /// </summary>
        public GraphNodeViewModel(string name, string id)
        {
            // A blank name is replaced so the node still shows a label, e.g. "Missing Package:
            // 42".
            if (String.IsNullOrWhiteSpace(name))
            {
                name = "Missing Package: " + id;
            }
            Id = id;
            Name = name;
            DisplayName = name;
            // Names over 50 characters are cut to 47, trimmed, and given "..." so the display name
            // stays at most 50 characters.
            if (name.Length > CUT_STRING_AREA)
            {
                DisplayName = name.Substring(0, CUT_STRING_AREA-3).Trim() + "...";
            }
        }
    }
}
