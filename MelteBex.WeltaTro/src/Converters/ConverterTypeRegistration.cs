/*
 * An attribute that stores one object of any type, given at construction, and exposes it read-only
 * through RegisteredFor.
 */
using System;

namespace MelteBex.WeltaTro.Converters
{
    public class ConverterTypeRegistration : Attribute
    {
        private readonly object registeredFor;

        public object RegisteredFor => this.registeredFor;

        public ConverterTypeRegistration(object registerType)
        {
            this.registeredFor = registerType;
        }
    }
}
