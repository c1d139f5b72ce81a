/*
 * Exception with the three usual constructors; it adds nothing beyond its own type, which lets
 * callers catch this case apart from others.
 */
using System;

using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.DataContracts.Exceptions
{
    public class NeedsSysml2ImplementationException : Exception
    {
        public NeedsSysml2ImplementationException() : base()
        {
        }

        public NeedsSysml2ImplementationException(String message)
                : base(message)
        {
        }

        public NeedsSysml2ImplementationException(String message, Exception innerException)
                : base(message, innerException)
        {
        }
    }
}
