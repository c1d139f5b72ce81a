/*
 * Holds three default namespace strings fixed at construction and one mutable flag, and offers two
 * virtual hooks that decide whether a string value may be set and which value to use.
 * DefaultOptions returns one shared instance whose three namespaces are all null.
 */
using System.Diagnostics.CodeAnalysis;

namespace MelteBex.WeltaTro.Converters
{
    public class ConversionOptions
    {
        private readonly string _defaultOriginalNamespace;

        private readonly string _defaultNewNamespace;

        private readonly string _defaultTagNamespace;

        private bool _storeTagDefaults;

        public string DefaultOriginalNamespace => _defaultOriginalNamespace;

        public string DefaultNewNamespace => _defaultNewNamespace;

        public string DefaultTagNamespace => _defaultTagNamespace;

        public virtual bool StoreTagDefaults
        {
            get => _storeTagDefaults;
            set => _storeTagDefaults = value;
        }

        /// <summary>
        /// Any non-null string passes, so an empty string counts as settable; overrides can change
        /// the rule.
        /// </summary>
        public virtual bool CanSetValue(string value)
        {
            return value != null;
        }

        public virtual string ValueOrDefault(string value)
        {
            return value;
        }

        public ConversionOptions(string defaultOriginalNamespace, string defaultNewNamespace, string defaultTagNamespace)
        {
            _defaultOriginalNamespace = defaultOriginalNamespace;
            _defaultNewNamespace = defaultNewNamespace;
            _defaultTagNamespace = defaultTagNamespace;
        }

        public static ConversionOptions DefaultOptions => s_defaultOptions;

        /// <summary>
        /// Every caller of DefaultOptions gets this one object, so setting StoreTagDefaults on it
        /// is seen by all of them.
        /// </summary>
        private static readonly ConversionOptions s_defaultOptions = new(null, null, null);
    }
}
