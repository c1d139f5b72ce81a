/*
 * Builds expression-tree switch statements that convert between enum values and their names, and
 * compiles them into delegates, with one helper that strips name prefixes. Each builder reads the
 * enum's values once, turns every value into a switch case and compiles the result, so the
 * reflection cost falls when the delegate is built and each later call runs a single switch.
 * Callers keep the delegates, as ModelTypeExtension does in static fields. Passing a type that is
 * not an enum makes Enum.GetValues throw.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MelteBex.DataModels.WeltaTro.MetaData
{
    public static class EnumMethodBuilder
    {
        /// <summary>
        /// Only one prefix is removed and My is checked first, so "MyOrder" and "IMyOrder" both
        /// become "Order", but "MyMyOrder" becomes "MyOrder".
        /// </summary>
        public static string RemoveWeltaTroPrefixes(this string typeName)
        {
            if (string.IsNullOrEmpty(typeName)) return typeName;

            if (typeName.StartsWith("My"))
                return typeName.Substring("My".Length);

            if (typeName.StartsWith("IMy"))
                return typeName.Substring("IMy".Length);

            return typeName;
        }

        public static Func<string, TEnum> GetFastEnumParserIgnoreCase<TEnum>(TEnum defaultValue)
        {
            var parameter = Expression.Parameter(typeof(string), "value");
            var enumType = typeof(TEnum);
            // Case labels are the lowercased names, and the input is lowered as well, so "ACTIVE"
            // and "Active" both map to a member named Active.
            var switchCases = Enum.GetValues(enumType)
                .Cast<object>()
                .Select(v => Expression.SwitchCase(Expression.Constant(v), Expression.Constant(v.ToString().ToLowerInvariant())))
                .ToArray();

            var toLower = typeof(string)
                .GetMethod("ToLowerInvariant", Type.EmptyTypes);

            var lambda = Expression.Lambda<Func<string, TEnum>>(
                    Expression.Block(
                        enumType,
                        Expression.Switch(
                            enumType,
                            Expression.Call(parameter, toLower!),
                            Expression.Constant(defaultValue),
                            null,
                            switchCases
                        )
                    ),
                    parameter
                )
                .Compile();

            return lambda;
        }

        public static Func<TEnum, string> GetFastToString<TEnum>()
        {
            var value = Expression.Parameter(typeof(TEnum), "value");

            var enumType = typeof(TEnum);
            var stringType = typeof(string);

            // The switch here is on the enum value, each case yielding its name; a value with no
            // member, such as a cast integer or a combination of flags, yields null from the
            // string default.
            var switchCases = Enum.GetValues(enumType)
                .Cast<object>()
                .Select(v => Expression.SwitchCase(Expression.Constant(v.ToString()), Expression.Constant(v)))
                .ToArray();

            var lambda = Expression.Lambda<Func<TEnum, string>>(
                    Expression.Block(
                        stringType,
                        Expression.Switch(
                            stringType, value, Expression.Default(stringType),
                            null,
                            switchCases
                        )
                    ),
                    value
                )
                .Compile();

            return lambda;
        }

        public static Func<string, TEnum> GetFastEnumParser<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(string), "value");
            var enumType = typeof(TEnum);
            // With no comparison method the string switch uses string equality, which is exact and
            // ordinal, so "active" does not match Active.
            var switchCases = Enum.GetValues(enumType)
                .Cast<object>()
                .Select(v => Expression.SwitchCase(Expression.Constant(v), Expression.Constant(v.ToString())))
                .ToArray();


            // Unmatched input, including null, reaches the default block, which throws a
            // parameterless Exception; the Default after the throw only gives that block the enum
            // type the switch needs.
            var lambda = Expression.Lambda<Func<string, TEnum>>(
                    Expression.Block(
                        enumType,
                        Expression.Switch(
                            enumType,
                            parameter,
                            Expression.Block(enumType,
                                Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))),
                                Expression.Default(enumType)
                            ),
                            null,
                            switchCases
                        )
                    ),
                    parameter
                )
                .Compile();

            return lambda;
        }

        /// <summary>
        /// Returns true exactly when the input equals one of the enum's names, compared ordinally
        /// with case; null and unknown text give false.
        /// </summary>
        public static Func<string, bool> GetFastEnumCheck<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(string), "value");
            var enumType = typeof(TEnum);
            var returnType = typeof(bool);
            var switchCases = Enum.GetValues(enumType)
                .Cast<object>()
                .Select(v => Expression.SwitchCase(Expression.Constant(true), Expression.Constant(v.ToString())))
                .ToArray();


            var lambda = Expression.Lambda<Func<string, bool>>(
                    Expression.Block(
                        returnType,
                        Expression.Switch(
                            returnType,
                            parameter,
                            Expression.Constant(false),
                            null,
                            switchCases
                        )
                    ),
                    parameter
                )
                .Compile();

            return lambda;
        }


        /// <summary>
        /// Matches names exactly, as the parameterless GetFastEnumParser does, but unmatched input,
        /// including null, returns defaultValue instead of throwing.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParser<TEnum>(TEnum defaultValue)
        {
            var parameter = Expression.Parameter(typeof(string), "value");
            var enumType = typeof(TEnum);
            var switchCases = Enum.GetValues(enumType)
                .Cast<object>()
                .Select(v => Expression.SwitchCase(Expression.Constant(v), Expression.Constant(v.ToString())))
                .ToArray();

            var lambda = Expression.Lambda<Func<string, TEnum>>(
                    Expression.Block(
                        enumType,
                        Expression.Switch(
                            enumType,
                            parameter,
                            Expression.Constant(defaultValue),
                            null,
                            switchCases
                        )
                    ),
                    parameter
                )
                .Compile();

            return lambda;
        }
    }
}
