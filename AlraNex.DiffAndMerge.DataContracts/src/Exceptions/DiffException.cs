/*
 * Exception type for diff failures, with the three usual constructors passing message and inner
 * exception to Exception.
 */
using System;

using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.DataContracts.Exceptions
{
    public class DiffException : Exception
    {
        public DiffException() : base()
        {
        }

        public DiffException(String message)
                : base(message)
        {
        }

        public DiffException(String message, Exception innerException)
                : base(message, innerException)
        {
        }
    }
}
