/*
 * Builds and compiles expression-tree delegates that convert between strings and values of the
 * enum type TEnum, each as one switch over the values returned by Enum.GetValues. Each method
 * reads the enum's values, makes one switch case per value and compiles a new lambda on every
 * call, so a caller should build a delegate once and reuse it. The parsers and the check compare
 * the input with each value's ToString name, and they differ only in what happens when no name
 * matches: a default value, an exception or false. The formatter goes the other way, from a value
 * to its ToInvariantString text.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MelteBex.WeltaTro.Contracts.Extensions;


namespace MelteBex.WeltaTro.Extensions
{
    public static class EnumMethodBuider
    {
        /// <summary>
        /// Lowers the input with string.ToLower() and compares it with each value's name lowered
        /// with ToLowerInvariant, so matching ignores case, and any input that matches no name
        /// returns defaultValue. Calling the delegate with null throws, because ToLower is called
        /// on the input. Example: for an enum with the values Red and Green, "GREEN" becomes
        /// "green" and returns Green, while "blue" returns defaultValue.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParserIgnoreCase<TEnum>(TEnum defaultValue)
        {
            var parameter = Expression.Parameter(typeof(string), "v");
            var enumType = typeof(TEnum);
            return Expression.Lambda<Func<string, TEnum>>(
                       Expression.Block(enumType,
                           new Expression[]
                           {
                               Expression.Switch(enumType,
                                   Expression.Call(
                                       parameter,
                                       typeof(string).GetMethod(nameof(string.ToLower),
                                           Type.EmptyTypes)),
                                   Expression.Constant(defaultValue),
                                   null,
                                   Enum.GetValues(enumType).Cast<object>().Select(value =>
                                           Expression.SwitchCase(Expression.Constant(value),
                                               Expression.Constant(value.ToString().ToLowerInvariant())))
                                       .ToArray())
                           }),
                       parameter).Compile();
        }

        /// <summary>
        /// The switch tests the enum value itself against each declared value and returns that
        /// value's ToInvariantString text. A value that matches no case, such as an integer cast to
        /// TEnum that is not a declared value, falls through to Expression.Default(typeof(string))
        /// and returns null.
        /// </summary>
        public static Func<TEnum, string> GetFastToString<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(TEnum), "v");
            var enumType = typeof(TEnum);
            return Expression.Lambda<Func<TEnum, string>>(
                       Expression.Block(typeof(string),
                           new Expression[]
                           {
                               Expression.Switch(typeof(string), parameter, Expression.Default(typeof(string)), null,
                                   Enum.GetValues(enumType).Cast<object>().Select(value =>
                                           Expression.SwitchCase(Expression.Constant(value.ToInvariantString()),
                                               Expression.Constant(value)))
                                       .ToArray())
                           })
                   , parameter).Compile();
        }

        /// <summary>
        /// Case-sensitive exact match on the value names. Input that matches no name reaches the
        /// default block, which throws a new System.Exception with no message. The trailing
        /// Default(enumType) after the Throw gives that block the enum's type, which the switch
        /// needs for every branch. Example: "Red" returns Red, while "red" throws.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParser<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(string), "v");
            var enumType = typeof(TEnum);
            return Expression.Lambda<Func<string, TEnum>>(
                       Expression.Block(enumType,
                           new Expression[]
                           {
                               Expression.Switch(enumType, parameter,
                                   Expression.Block(enumType, Expression.Throw(Expression.New(
                                           typeof(Exception).GetConstructor(Type.EmptyTypes)!)),
                                       Expression.Default(enumType)),
                                   null,
                                   Enum.GetValues(enumType).Cast<object>().Select(value =>
                                           Expression.SwitchCase(Expression.Constant(value),
                                               Expression.Constant(value.ToString())))
                                       .ToArray())
                           }),
                       parameter).Compile();
        }

        /// <summary>
        /// Returns true only when the input equals the name of a value exactly, with case counted,
        /// and false otherwise. It uses the same names as the parsers, so a string that gives true
        /// here does not throw in the parser without a default value.
        /// </summary>
        public static Func<string, bool> GetFastEnumCheck<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(string), "v");
            var enumType = typeof(TEnum);
            return Expression.Lambda<Func<string, bool>>(
                       Expression.Block(typeof(bool),
                           new Expression[]
                           {
                               Expression.Switch(typeof(bool), parameter, Expression.Constant(false),
                                   null,
                                   Enum.GetValues(enumType).Cast<object>().Select(value =>
                                           Expression.SwitchCase(Expression.Constant(true),
                                               Expression.Constant(value.ToString())))
                                       .ToArray())
                           }),
                       parameter).Compile();
        }

        /// <summary>
        /// Same case-sensitive name match as the parser without arguments, but input that matches
        /// no name returns defaultValue instead of throwing. Example: "Green" returns Green, while
        /// "GREEN" or "" returns defaultValue.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParser<TEnum>(TEnum defaultValue)
        {
            var parameter = Expression.Parameter(typeof(string), "v");
            var enumType = typeof(TEnum);
            return Expression.Lambda<Func<string, TEnum>>(
                       Expression.Block(enumType,
                           new Expression[]
                           {
                               Expression.Switch(enumType, parameter,
                                   Expression.Constant(defaultValue),
                                   null,
                                   Enum.GetValues(enumType).Cast<object>().Select(value =>
                                           Expression.SwitchCase(Expression.Constant(value),
                                               Expression.Constant(value.ToString())))
                                       .ToArray())
                           }),
                       parameter).Compile();
        }
    }
}
