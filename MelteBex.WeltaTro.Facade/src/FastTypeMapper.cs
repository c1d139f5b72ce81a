/*
 * Turns a type-to-type dictionary into a compiled delegate that looks up a type through an
 * expression-tree switch and returns its mapped type, or null when no key matches. The dictionary
 * is read only while the tree is built, so later edits to it do not change the delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MelteBex.WeltaTro.Facade
{
    public class FastTypeMapper 
    {
        public static Func<Type, Type> GetMap(Dictionary<Type, Type> typeMap)
        {
            var parameterExpression = Expression.Parameter(typeof(Type), "type");
            var type = typeof(Type);
            // Each pair becomes one switch case whose test is the key constant and whose body is
            // the value constant; for example, {int→long} maps int to long and string to null.
            var body = Expression.Block(type, new Expression[]
                {
                    Expression.Switch(
                        type,
                        parameterExpression,
                        Expression.Default(type),
                        null,
                        typeMap.Select(
                        pair => Expression.SwitchCase(
                                Expression.Constant(pair.Value),
                                Expression.Constant(pair.Key)
                        )).ToArray()
                    )
                });
            // Compile runs on every call of GetMap, so the returned delegate is the piece to keep
            // and reuse.
            var lambda = Expression.Lambda<Func<Type, Type>>(body, parameterExpression);
            return lambda.Compile();
        }
    }

}
