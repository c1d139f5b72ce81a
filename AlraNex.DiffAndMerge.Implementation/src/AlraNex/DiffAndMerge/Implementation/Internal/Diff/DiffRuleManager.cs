using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using AlraNex.DiffAndMerge.DataContracts.Service;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Diff;

public class DiffRuleManager : IDiffRuleService
{
	private readonly ILoggerFactory _loggerFactory;
	private readonly Dictionary<Type, List<IDiffRule>> _rulesForTypeLookup;
	private readonly IDiffRule[] _rules;
	// we need the rw-lock, because we have the same instance of this class over several jobs; two jobs can access this class at the same time and each job will have multiple threads accessing this class at once
	private readonly ReaderWriterLockSlim _rwLock = new();

	private static Lazy<DiffRuleManager> _instance;

	private DiffRuleManager(ILoggerFactory loggerFactory)
	{
		_loggerFactory = loggerFactory;
		_rulesForTypeLookup = new Dictionary<Type, List<IDiffRule>>();
		// Runs after the factory is stored, because each rule is constructed with it.
		_rules = GetAllDiffRules();
	}

	/// <summary>
	/// Only the logger factory passed on the first call is used.
	/// </summary>
	public static DiffRuleManager GetInstance(ILoggerFactory loggerFactory)
	{
		_instance ??= new Lazy<DiffRuleManager>(() => new DiffRuleManager(loggerFactory));
		return _instance.Value;
	}

	public virtual IEnumerable<IDiffRule> GetRulesForType(Type type)
	{
		_rwLock.EnterReadLock();
		try
		{
			if (_rulesForTypeLookup.TryGetValue(type, out var cachedRules))
			{
				return cachedRules;
			}
		}
		finally
		{
			_rwLock.ExitReadLock();
		}

		// Concurrent misses for one type store equal lists; a type that matches no rule caches an
		// empty list.
		_rwLock.EnterWriteLock();
		try
		{
			// get active rules for this type and cache them for fast access later on
			var matchingRules = _rules.Where(a => type.GetInterfaces().Contains(a.ForInterface)).ToList();
			_rulesForTypeLookup[type] = matchingRules;
			return matchingRules;
		}
		finally
		{
			_rwLock.ExitWriteLock();
		}
	}

	public IEnumerable<IDiffRule> ActiveRules => _rules;
	
	private IDiffRule[] GetAllDiffRules()
	{
		// Only types whose direct base type is a rule are picked; each needs a constructor taking
		// the logger factory.
		return GetType().Assembly.GetTypes()
			.Where(a => a.BaseType?.IsAssignableTo(typeof(IDiffRule)) ?? false)
			.Select(a => Activator.CreateInstance(a, _loggerFactory))
			.OfType<IDiffRule>()
			.ToArray();
	}
}
