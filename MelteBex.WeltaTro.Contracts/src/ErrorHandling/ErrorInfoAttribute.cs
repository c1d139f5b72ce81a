/*
 * Attribute that attaches a header and a description string to a class; it may appear once per
 * class, subclasses inherit it, and both strings are returned exactly as given.
 */
using System;

namespace MelteBex.WeltaTro.Contracts.ErrorHandling
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class ErrorInfoAttribute : Attribute
    {
        private readonly string _header;
        private readonly string _description;

        public ErrorInfoAttribute(string header, string description)
        {
            _header = header;
            _description = description;
        }

        public string Header => _header;

        public string Description => _description;
    }
}
