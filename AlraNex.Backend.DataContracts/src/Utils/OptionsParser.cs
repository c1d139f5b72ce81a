using System;

namespace AlraNex.Backend.DataContracts.Utils
{
    /// <summary>
    /// Simple helper class to enumerate/delegate command line arguments/options
    /// </summary>
    /// <typeparam name="TKey">Type of argument/option</typeparam>
    /// <typeparam name="TValue">Type of value assigned to option</typeparam>
    /// <param name="key">Argument/Option</param>
    /// <param name="value">Value of Argument/Option</param>
    public delegate void OptionAction<TKey, TValue>(TKey key, TValue value);

    /// <summary>
    /// Indicates different value types of arguments/options
    /// </summary>
    public enum OptionValueType
    {
        /// <summary>
        /// No value
        /// </summary>
        None = 0,
        /// <summary>
        /// Optional
        /// </summary>
        Optional = 1,
        /// <summary>
        /// Required
        /// </summary>
        Required = 2
    }
}
