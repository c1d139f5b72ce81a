/*
 * Marks a class with a scheme string, which the constructor stores unchanged and Scheme returns;
 * only classes can carry it.
 */
using System;

namespace MelteBex.WeltaTro.Converters
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TargetSchemeAttribute : Attribute
    {
        private readonly string m_targetScheme;

        public string Scheme { get { return m_targetScheme; } }

        public TargetSchemeAttribute(string scheme)
        {
            m_targetScheme = scheme;
        }
    }
}
