/*
 * Creates DTO instances by simple type name, using delegates that call each type's public
 * parameterless constructor, compiled once and cached. Initialize or InitializeAsync must run
 * before CreateInstance, or every lookup misses. The static dictionary is shared by all callers
 * and keyed case-sensitively by Type.Name.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MelteBex.DataModels.MySysML2.DTO;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.SysML2
{
    public static class DtoFactory
    {
        private static readonly ILogger _logger = LogManager.CreateLogger(typeof(DtoFactory));
        private static readonly ConcurrentDictionary<string, Func<IDtoBase>> _cache
            = new ConcurrentDictionary<string, Func<IDtoBase>>(StringComparer.Ordinal);

        public static void Initialize()
        {
            var dtoBaseType = typeof(IDtoBase);
            var assembly = dtoBaseType.Assembly;
            var namespaceToTake = dtoBaseType.Namespace;
            // Candidates are concrete, non-generic public classes in the same assembly and
            // namespace as IDtoBase that declare at least one public instance property.
            var types = assembly.GetTypes()
                .Where(t => namespaceToTake == t.Namespace)
                .Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsPublic)
                .Where(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Length > 0)
                .ToArray();

            Parallel.ForEach(types, type =>
            {
                try
                {
                    // A type without a public parameterless constructor throws here; it is logged
                    // and left out of the cache while the other types carry on.
                    _cache.TryAdd(type.Name, BuildTypeFactoryMethod(type));
                }
                catch (Exception ex)
                {
                    var message = $"Failed to initialize {type.FullName}";
                    _logger.LogError(ex, message);
                    DebugException.ThrowInDebug(message, ex);
                }
            });

            // The count covers all candidate types, including any that failed.
            _logger.LogInformation($"Initialized {types.Length} types from {assembly.GetName().FullName}");
        }

        public static Task InitializeAsync()
            => Task.Run(Initialize);

        public static IDtoBase CreateInstance(string dtoTypeName)
        {
            // A miss is logged and passed to DebugException.ThrowInDebug; if that returns, the
            // caller gets null.
            if (!_cache.TryGetValue(dtoTypeName, out var factory))
            {
                var message = $"DtoFactory has not been initialized for type '{dtoTypeName}'.";
                _logger.LogError(message);
                DebugException.ThrowInDebug(message);
                return null;
            }

            return factory();
        }

        private static Func<IDtoBase> BuildTypeFactoryMethod(Type type)
        { 
            var ctor = type.GetConstructor(Type.EmptyTypes)
                ?? throw new InvalidOperationException($"Type '{type.FullName}' does not have a public parameterless constructor.");

            // Each call to the compiled lambda runs the constructor directly.
            var newExpression = System.Linq.Expressions.Expression.Convert(
                System.Linq.Expressions.Expression.New(ctor),
                typeof(IDtoBase));

            return System.Linq.Expressions.Expression.Lambda<Func<IDtoBase>>(newExpression).Compile();
        }
    }
}
