using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// High-performance property accessor for model types using compiled expression trees.
/// Caches type metadata and precompiled getter/setter lambdas.
/// </summary>
public static class PropertyEnumerableAccessor
{
	/// <summary>
	/// Configuration options for the accessor.
	/// </summary>
	public static class Options
	{
		public static bool SafeMode { get; set; } = false;
		public static bool CaseInsensitive { get; set; } = false;
	}

	/// <summary>
	/// Initializes metadata for every concrete, public class in the given assembly
	/// in parallel. Existing cache entries are kept.
	/// </summary>
	/// <param name="assembly">The assembly to inspect.</param>
	/// <param name="namespacesToTake">
	/// Optional list of exact namespaces to restrict scanning.
	/// Pass <see langword="null"/> to scan everything.
	/// </param>
	/// <param name="caseInsensitive">
	/// When <see langword="null"/>, the current <see cref="Options.CaseInsensitive"/> value is used.
	/// Pass an explicit value to override it for this call only.
	/// </param>
	public static void InitializeAssembly(
		Assembly assembly,
		List<string>? namespacesToTake = null,
		bool? caseInsensitive = null)
	{
		// Namespaces are matched exactly, so a child namespace is excluded unless it is listed
		// too. A null list keeps every type. Classes without public instance properties are
		// dropped because they would yield empty entries.
		Type[] types = assembly.GetTypes()
			.Where(t => namespacesToTake?.Contains(t.Namespace) ?? true)
			.Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsPublic)
			.Where(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public).Length > 0)
			.ToArray();

		// The setting is read once here so every type in this scan uses the same case rule, even
		// if the option changes while the scan runs.
		bool ci = caseInsensitive ?? Options.CaseInsensitive;
		// Types are built concurrently. The concurrent cache keeps one entry per type even when
		// another caller is building the same type at the same time.
		Parallel.ForEach(types, t =>
		{
			try
			{
				InitializeForType(t, ci);
			}
			catch (Exception ex)
			{
				// A failure for one type does not stop the others. In safe mode such failures are
				// not logged at all.
				if (!Options.SafeMode)
					_logger.LogError($"Initialization failed for {t.FullName}: {ex.Message}");
			}
		});

		_logger.LogInformation($"Initializing {types.Length} types from {assembly.GetName().FullName}");
	}

	/// <summary>
	/// Asynchronous variant of <see cref="InitializeAssembly"/>.
	/// </summary>
	/// <param name="assembly">The assembly to inspect.</param>
	/// <param name="namespacesToTake">
	/// Optional list of exact namespaces to restrict scanning.
	/// Pass <see langword="null"/> to scan everything.
	/// </param>
	/// <param name="caseInsensitive">
	/// When <see langword="null"/>, the current <see cref="Options.CaseInsensitive"/> value is used.
	/// Pass an explicit value to override it for this call only.
	/// </param>
	public static Task InitializeAssemblyAsync(
		Assembly assembly,
		List<string>? namespacesToTake = null,
		bool? caseInsensitive = null)
		=> Task.Run(() => InitializeAssembly(assembly, namespacesToTake, caseInsensitive));

	/// <summary>
	/// Caches accessor metadata for a single type. Safe to call multiple times.
	/// </summary>
	/// <param name="type">The type to initialize.</param>
	/// <param name="caseInsensitive">
	/// When <see langword="null"/>, the current <see cref="Options.CaseInsensitive"/> value is used.
	/// Pass an explicit value to override it for this call only.
	/// </param>
	public static void InitializeForType(Type type, bool? caseInsensitive = null)
	{
		bool ci = caseInsensitive ?? Options.CaseInsensitive;
		// The cache is keyed by type only, so the first build fixes the name comparison for that
		// type. A later call with a different case setting reuses the existing entry and does not
		// rebuild it.
		_cache.GetOrAdd(type, t => Build(t, ci));
	}

	/// <summary>
	/// Caches accessor metadata for <typeparamref name="T"/>. Safe to call multiple times.
	/// </summary>
	/// <typeparam name="T">The type whose properties to access.</typeparam>
	/// <param name="caseInsensitive">
	/// When <see langword="null"/>, the current <see cref="Options.CaseInsensitive"/> value is used.
	/// Pass an explicit value to override it for this call only.
	/// </param>
	public static void InitializeForType<T>(bool? caseInsensitive = null)
	{
		bool ci = caseInsensitive ?? Options.CaseInsensitive;
		_cache.GetOrAdd(typeof(T), _ => Build<T>(ci));
	}

	/// <summary>
	/// Returns a compiled <c>Func&lt;object, object?&gt;</c> getter for the named property.
	/// In safe mode an unknown property yields a getter that returns <see langword="null"/>.
	/// </summary>
	/// <param name="type">The type that owns the property.</param>
	/// <param name="propertyName">The property name.</param>
	/// <returns>A fast, boxing getter delegate.</returns>
	public static Func<object?, object?> GetGetter(Type type, string propertyName)
	{
		// The first lookup for an uninitialized type builds its entry with the case setting that
		// is current at that moment.
		var info = _cache.GetOrAdd(type, t => Build(t, Options.CaseInsensitive));
		if (info.Getters.TryGetValue(propertyName, out var getter))
			return (Func<object?, object?>)getter;

		// In safe mode an unknown name yields a getter that returns null for any instance, so
		// callers cannot tell a missing property from a null value.
		if (Options.SafeMode)
			return _ => null;

		throw new ArgumentException($"Property '{propertyName}' not found on {type.FullName}.");
	}

	/// <summary>
	/// Returns a compiled <c>Action&lt;object, object?&gt;</c> setter for the named property.
	/// Non-nullable value-type properties receive their default value when <see langword="null"/> is passed.
	/// </summary>
	/// <param name="type">The type that owns the property.</param>
	/// <param name="propertyName">The property name.</param>
	/// <returns>A fast setter delegate.</returns>
	public static Action<object?, object?> GetSetter(Type type, string propertyName)
	{
		var info = _cache.GetOrAdd(type, t => Build(t, Options.CaseInsensitive));
		if (info.Setters.TryGetValue(propertyName, out var setter))
			return (Action<object?, object?>)setter;

		// In safe mode the returned setter ignores both of its arguments, so writes to unknown or
		// read-only properties are silently dropped.
		if (Options.SafeMode)
			return (_, _) => { };

		throw new ArgumentException($"Property '{propertyName}' not found on {type.FullName}.");
	}

	/// <summary>
	/// Returns a compiled, strongly-typed getter for <typeparamref name="T"/>.
	/// Preferred over the untyped overload when the type is known at the call site.
	/// </summary>
	/// <typeparam name="T">The type that owns the property.</typeparam>
	/// <param name="propertyName">The property name.</param>
	/// <returns>A boxing getter delegate.</returns>
	public static Func<T?, object?> GetGetter<T>(string propertyName)
	{
		var info = _cache.GetOrAdd(typeof(T), _ => Build<T>(Options.CaseInsensitive));
		if (info.Getters.TryGetValue(propertyName, out var getter))
			return getter as Func<T?, object?> ?? (x => ((Func<object?, object?>)getter)(x));

		if (Options.SafeMode)
			return _ => null;

		throw new ArgumentException($"Property '{propertyName}' not found on {typeof(T).FullName}.");
	}

	/// <summary>
	/// Returns a compiled, strongly-typed setter for <typeparamref name="T"/>.
	/// Preferred over the untyped overload when the type is known at the call site.
	/// </summary>
	/// <typeparam name="T">The type that owns the property.</typeparam>
	/// <param name="propertyName">The property name.</param>
	/// <returns>A boxing setter delegate.</returns>
	public static Action<T?, object?> GetSetter<T>(string propertyName)
	{
		var info = _cache.GetOrAdd(typeof(T), _ => Build<T>(Options.CaseInsensitive));
		if (info.Setters.TryGetValue(propertyName, out var setter))
			return setter as Action<T?, object?> ?? ((x, v) => ((Action<object?, object?>)setter)(x, v));

		if (Options.SafeMode)
			return (_, _) => { };

		throw new ArgumentException($"Property '{propertyName}' not found on {typeof(T).FullName}.");
	}

	/// <summary>
	/// Returns a compiled, fully-typed getter for <typeparamref name="T"/> → <typeparamref name="TProp"/>.
	/// No boxing; suitable for hot paths with known property and value types.
	/// </summary>
	/// <typeparam name="T">The type that owns the property.</typeparam>
	/// <typeparam name="TProp">The property value type.</typeparam>
	/// <param name="propertyName">The property name.</param>
	/// <returns>A zero-allocation typed getter delegate.</returns>
	public static Func<T?, TProp?> GetGetter<T, TProp>(string propertyName)
	{
		var info = _cache.GetOrAdd(typeof(T), _ => Build<T>(Options.CaseInsensitive));
		if (info.GettersT.TryGetValue(propertyName, out var getter))
			return (Func<T?, TProp?>)getter;

		// In safe mode this returns default(TProp), which is 0 or false for value types rather
		// than null.
		if (Options.SafeMode)
			return _ => default;

		throw new ArgumentException($"Property '{propertyName}' not found on {typeof(T).FullName}.");
	}

	/// <summary>
	/// Returns a compiled, fully-typed setter for <typeparamref name="T"/> → <typeparamref name="TProp"/>.
	/// No boxing; suitable for hot paths with known property and value types.
	/// </summary>
	/// <typeparam name="T">The type that owns the property.</typeparam>
	/// <typeparam name="TProp">The property value type.</typeparam>
	/// <param name="propertyName">The property name.</param>
	/// <returns>A zero-allocation typed setter delegate.</returns>
	public static Action<T?, TProp?> GetSetter<T, TProp>(string propertyName)
	{
		var info = _cache.GetOrAdd(typeof(T), _ => Build<T>(Options.CaseInsensitive));
		if (info.SettersT.TryGetValue(propertyName, out var setter))
			return (Action<T?, TProp?>)setter;

		// Read-only properties have no typed setter either, so they reach this point just like
		// unknown names.
		if (Options.SafeMode)
			return (_, _) => { };

		throw new ArgumentException($"Setter for property '{propertyName}' not found on {typeof(T).FullName}.");
	}

	/// <summary>
	/// Returns a read-only list of all public properties on <paramref name="type"/>.
	/// </summary>
	/// <param name="type">The type to query.</param>
	/// <returns>Cached <see cref="PropertyInfo"/> metadata.</returns>
	public static IReadOnlyList<PropertyInfo> GetProperties(Type type)
		=> _cache.GetOrAdd(type, t => Build(t, Options.CaseInsensitive)).Properties;

	/// <summary>
	/// Strongly-typed overload of <see cref="GetProperties(Type)"/>.
	/// </summary>
	/// <typeparam name="T">The type to query.</typeparam>
	/// <returns>Cached <see cref="PropertyInfo"/> metadata.</returns>
	public static IReadOnlyList<PropertyInfo> GetProperties<T>() => GetProperties(typeof(T));

	// -------------------------------------------------------
	// Internals
	// -------------------------------------------------------

	private static TypeInfo Build<T>(bool caseInsensitive) => Build(typeof(T), caseInsensitive);

	/// <summary>
	/// Reflects over <paramref name="type"/>, compiles getter/setter expression trees
	/// for every public read/write property, and stores the result in a <see cref="TypeInfo"/>.
	/// </summary>
	private static TypeInfo Build(Type type, bool caseInsensitive)
	{
		// Indexers are excluded because a property expression for them would need index arguments,
		// and the delegates take only the instance.
		var props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
			.Where(p => p.GetIndexParameters().Length == 0)
			.ToArray();

		// This comparer decides whether lookups by name match "Name" against "name". It applies to
		// all four maps built below.
		StringComparer comparer = caseInsensitive ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

		var getters   = new Dictionary<string, Delegate>(props.Length, comparer);
		var setters   = new Dictionary<string, Delegate>(props.Length, comparer);
		var getters_t = new Dictionary<string, Delegate>(props.Length, comparer);
		var setters_t = new Dictionary<string, Delegate>(props.Length, comparer);

		foreach (PropertyInfo prop in props)
		{
			// Every remaining property gets a getter, so Getters always has the same keys as
			// Properties.
			getters[prop.Name]   = CreateGetter(type, prop);

			// Only properties with a public setter get entries in Setters and SettersT, so
			// read-only properties still appear in Getters and GettersT but make the setter
			// lookups fall through to safe mode or throw.
			if (prop is { CanWrite: true, SetMethod: { IsPublic: true } })
			{
				setters[prop.Name]   = CreateSetter(type, prop);
				setters_t[prop.Name] = CreateSetterTyped(type, prop);
			}

			getters_t[prop.Name] = CreateGetterTyped(type, prop);
		}

		return new TypeInfo
		{
			Properties = Array.AsReadOnly(props),
			Getters    = new Dictionary<string, Delegate>(getters, comparer),
			Setters    = new Dictionary<string, Delegate>(setters, comparer),
			GettersT   = new Dictionary<string, Delegate>(getters_t, comparer),
			SettersT   = new Dictionary<string, Delegate>(setters_t, comparer)
		};
	}

	/// <summary>Compiles a <c>Func&lt;object, object?&gt;</c> getter expression for <paramref name="prop"/> on <paramref name="type"/>.</summary>
	private static Func<object?, object?> CreateGetter(Type type, PropertyInfo prop)
	{
		var p   = Expression.Parameter(typeof(object), "oez");
		// The cast throws InvalidCastException when the object passed is not of the type. A null
		// instance fails when the property is read.
		var cst = Expression.Convert(p, type);
		var acc = Expression.Property(cst, prop);
		var cvt = Expression.Convert(acc, typeof(object));
		return Expression.Lambda<Func<object?, object?>>(cvt, p).Compile();
	}

	/// <summary>Compiles an <c>Action&lt;object, object?&gt;</c> setter expression for <paramref name="prop"/> on <paramref name="type"/>.</summary>
	private static Action<object?, object?> CreateSetter(Type type, PropertyInfo prop)
	{
		var p     = Expression.Parameter(typeof(object), "oez");
		var v     = Expression.Parameter(typeof(object), "ofa");
		var cst   = Expression.Convert(p, type);
		var pt    = prop.PropertyType;

		// Non-nullable value types need this branch because converting a null object to them would
		// throw. For example, passing null to an int property stores 0. Nullable and reference
		// types take a plain conversion, so null is stored as null.
		var valueExpr = pt.IsValueType && Nullable.GetUnderlyingType(pt) == null
			? (Expression)Expression.Condition(
				Expression.Equal(v, Expression.Constant(null, typeof(object))),
				Expression.Default(pt),
				Expression.Convert(v, pt))
			: (Expression)Expression.Convert(v, pt);

		var assign = Expression.Assign(Expression.Property(cst, prop), valueExpr);
		return Expression.Lambda<Action<object?, object?>>(assign, p, v).Compile();
	}

	/// <summary>Compiles a typed <c>Func&lt;T, TProp&gt;</c> getter expression for <paramref name="prop"/> on <paramref name="type"/>.</summary>
	private static Delegate CreateGetterTyped(Type type, PropertyInfo prop)
	{
		var p   = Expression.Parameter(type, "oez");
		var acc = Expression.Property(p, prop);
		// The delegate type is built at run time from the owner type and the property type. It can
		// only be cast to a Func with exactly those type arguments.
		var ft  = typeof(Func<,>).MakeGenericType(type, prop.PropertyType);
		return Expression.Lambda(ft, acc, p).Compile();
	}

	/// <summary>Compiles a typed <c>Action&lt;T, TProp&gt;</c> setter expression for <paramref name="prop"/> on <paramref name="type"/>.</summary>
	private static Delegate CreateSetterTyped(Type type, PropertyInfo prop)
	{
		var p      = Expression.Parameter(type, "oez");
		// The value parameter has the exact property type, so no conversion or null handling
		// applies here, unlike the boxed setter.
		var v      = Expression.Parameter(prop.PropertyType, "ofa");
		var assign = Expression.Assign(Expression.Property(p, prop), v);
		var at     = typeof(Action<,>).MakeGenericType(type, prop.PropertyType);
		return Expression.Lambda(at, assign, p, v).Compile();
	}

	/// <summary>Internal metadata container stored in the type cache.</summary>
	private class TypeInfo
	{
		/// <summary>Read-only list of all public, non-indexed properties on the type.</summary>
		public required IReadOnlyList<PropertyInfo> Properties { get; init; }
		/// <summary>Name-keyed getters returning <see cref="object"/> (boxed).</summary>
		public required IReadOnlyDictionary<string, Delegate> Getters { get; init; }
		/// <summary>Name-keyed setters accepting <see cref="object"/> (boxed or null).</summary>
		public required IReadOnlyDictionary<string, Delegate> Setters { get; init; }
		/// <summary>Name-keyed strongly-typed getters — no boxing.</summary>
		public required IReadOnlyDictionary<string, Delegate> GettersT { get; init; }
		/// <summary>Name-keyed strongly-typed setters — no boxing.</summary>
		public required IReadOnlyDictionary<string, Delegate> SettersT { get; init; }
	}

	private static readonly ILogger _logger = LogManager.CreateLogger(typeof(PropertyEnumerableAccessor));

	/// <summary>Global thread-safe type metadata cache.</summary>
	private static readonly ConcurrentDictionary<Type, TypeInfo> _cache = new();
}
