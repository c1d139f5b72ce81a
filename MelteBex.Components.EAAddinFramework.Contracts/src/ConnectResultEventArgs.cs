using System;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    /// <summary>
    /// Connect event whose handler reports a specialization through Result.
    /// </summary>
    public class ConnectResultEventArgs : EventArgs
    {
        public enum Specializations : int
        {
            None = 0,
            MDG = 1
        }

        private Specializations _specialization;

        public ConnectResultEventArgs()
        {
            Specialization = Specializations.None;
        }

        public string Result { get; set; }

        public Specializations Specialization
        {
            // Result is rewritten when it already holds a value or the value is not None. None maps
            // to an empty string and MDG to "MDG".
            get => _specialization; set
            {
                _specialization = value;
                if (Result != null || value != Specializations.None)
                {
                    Result = value.ToString();
                    if (value == Specializations.None)
                    {
                        Result = string.Empty;
                    }
                }
            }
        }
    }
}
