/*
 * Exception subclass whose only constructor supplies a fixed theme-not-found message.
 */
using System;

namespace AlraNex.Backend.DataContracts.Exceptions
{
    public class ThemeNotFoundException : Exception
    {
        public ThemeNotFoundException() : base("Could not find theme.")
        {
        }
    }
}
