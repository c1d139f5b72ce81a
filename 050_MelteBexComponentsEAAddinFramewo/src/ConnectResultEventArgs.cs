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
            // Result is rewritten only when it already holds a value. None maps to an empty string
            // and MDG to "MDG". The constructor assigns None while Result is still null, so Result
            // stays null until a handler sets it.
            get => _specialization; set
            {
                _specialization = value;
                if (Result != null)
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
