/*
 * Builds and compiles expression-tree switch statements that map enum names to values, enum values
 * to names, or dictionary keys to values, and returns them as delegates. Each factory reads the
 * enum members or dictionary entries once and emits one switch case for each. The compiled
 * delegate then needs no reflection on each call. Input that matches no case gives a default
 * value, null, false or a thrown exception, depending on the factory.
 */
using System;
using System.Linq;
using System.Linq.Expressions;


namespace MelteBex.DataModels.MyUml
{
    public static class EnumExtension
    {
        /// <summary>
        /// The input is lowercased before the switch and each case label is the lowercased member
        /// name, so "Red" and "RED" both match a member named Red. Any other name yields
        /// defaultValue. A null input fails inside the ToLower call rather than reaching the
        /// default.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParserIgnoreCase<TEnum>(TEnum defaultValue)
        {
            var parameter = Expression.Parameter(typeof(string), "in");
            var tEnum = typeof(TEnum);
            var ifStatement = Expression.Block(tEnum, new Expression[]
            {
                Expression.Switch(tEnum, Expression.Call(parameter, typeof(string).GetMethod("ToLower", Type.EmptyTypes)), Expression.Constant(defaultValue),
                    null, Enum.GetValues(tEnum).Cast<object>()
                        .Select(v => Expression.SwitchCase(Expression.Constant(v), Expression.Constant(v.ToString().ToLowerInvariant()))).ToArray())
            });

            // Compiling is the costly step, so the returned delegate is meant to be built once and
            // kept.
            return Expression.Lambda<Func<string, TEnum>>(ifStatement, new[] { parameter }).Compile();
        }

        /// <summary>
        /// Maps each defined member value to its name. A value with no matching member, such as a
        /// cast number or a combined flag, falls to Default(string), which is null.
        /// </summary>
        public static Func<TEnum, string> GetFastToString<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(TEnum), "in");
            var tEnum = typeof(TEnum);
            var strType = typeof(string);
            var ifStatement = Expression.Block(strType, new Expression[]
            {
                Expression.Switch(
                    strType, parameter,
                    Expression.Default(strType),
                    null,
                    Enum.GetValues(tEnum).Cast<object>().Select(v => Expression.SwitchCase(Expression.Constant(v.ToString()), Expression.Constant(v))).ToArray())
            });

            return Expression.Lambda<Func<TEnum, string>>(ifStatement, new[] { parameter }).Compile();
        }
        
        /// <summary>
        /// The default branch throws a plain Exception. The trailing Default(tEnum) only gives that
        /// block the enum type, so the switch type-checks. Matching is exact and case-sensitive.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParser<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(string), "in");
            var tEnum = typeof(TEnum);
            var ifStatement = Expression.Block(tEnum, new Expression[]
            {
                Expression.Switch(tEnum, parameter, Expression.Block(tEnum, new Expression[] { Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))), Expression.Default(tEnum) }),
                    null, Enum.GetValues(tEnum).Cast<object>()
                        .Select(v => Expression.SwitchCase(Expression.Constant(v), Expression.Constant(v.ToString()))).ToArray())
            });

            return Expression.Lambda<Func<string, TEnum>>(ifStatement, new[] { parameter }).Compile();
        }

        /// <summary>
        /// For an enum with members A and B, "A" returns true, while "a" and "C" return false.
        /// </summary>
        public static Func<string, bool> GetFastEnumCheck<TEnum>()
        {
            var parameter = Expression.Parameter(typeof(string), "in");
            var tEnum = typeof(TEnum);
            var boolType = typeof(bool);
            var ifStatement = Expression.Block(boolType, new Expression[]
            {
                Expression.Switch(boolType, parameter, Expression.Constant(false),
                    null, Enum.GetValues(tEnum).Cast<object>()
                        .Select(v => Expression.SwitchCase(Expression.Constant(true), Expression.Constant(v.ToString()))).ToArray())
            });

            return Expression.Lambda<Func<string, bool>>(ifStatement, new[] { parameter }).Compile();
        }

        /// <summary>
        /// Uses the same exact, case-sensitive match as the throwing overload, but unknown names
        /// return defaultValue instead.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParser<TEnum>(TEnum defaultValue)
        {
            var parameter = Expression.Parameter(typeof(string), "in");
            var tEnum = typeof(TEnum);
            var ifStatement = Expression.Block(tEnum, new Expression[]
            {
                Expression.Switch(tEnum, parameter, Expression.Constant(defaultValue),
                    null, Enum.GetValues(tEnum).Cast<object>()
                        .Select(v => Expression.SwitchCase(Expression.Constant(v), Expression.Constant(v.ToString()))).ToArray())
            });

            return Expression.Lambda<Func<string, TEnum>>(ifStatement, new[] { parameter }).Compile();
        }

        /// <summary>
        /// Entries are read once when the delegate is built, so later changes to the dictionary are
        /// not seen. Keys are compared by the switch, not by the dictionary's comparer. Constants
        /// are typed as T and U, so null or derived-type values still fit.
        /// </summary>
        public static Func<T, U> GetFastParser<T, U>(System.Collections.Generic.Dictionary<T,U> dictionary,U defaultValue)
        {
            var parameter = Expression.Parameter(typeof(T), "in");
            var tEnum = typeof(U);
            var ifStatement = Expression.Block(tEnum, new Expression[]
            {
                Expression.Switch(tEnum, parameter, Expression.Constant(defaultValue, typeof(U)),
                    null, dictionary.Select(v => Expression.SwitchCase(Expression.Constant(v.Value, typeof(U)), Expression.Constant(v.Key, typeof(T)))).ToArray())
            });

            return Expression.Lambda<Func<T, U>>(ifStatement, new[] { parameter }).Compile();
        }

    }
}
