using System;

namespace AlraNex.Backend.DataContracts.Models
{
    /// <summary>
    /// Model element name with separate name and display name properties.
    /// </summary>
    [Serializable]
    public class ReadableElementName
    {
        public ReadableElementName(string name)
        {
            SetName(name);
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// Without a display name, DisplayName falls back to Name, so it is null only when name is
        /// null.
        /// </summary>
        public void SetName(string name, string displayName = null)
        {
            Name = name;
            DisplayName = displayName ?? name;
        }
    }
}
