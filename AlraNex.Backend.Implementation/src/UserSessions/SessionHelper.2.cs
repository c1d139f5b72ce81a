using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.DataContracts.Models.Context;
#endif
using AlraNex.Backend.Implementation.Manager;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.DataContracts.Interfaces;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.UserSessions
{
	/// <summary>
	/// Per-server cache of session objects keyed by strings; every access to the dictionary is
	/// under _lockObject.
	/// </summary>
	public class SessionHelper : IDisposable
	{
		private UserSessionManager _userSessionManager;
		private Dictionary<string, SessionObject> _sessionobjects;
		private readonly object _lockObject = new object();

		public SessionHelper(Context context)
		{
			_userSessionManager = new UserSessionManager(context);
			_sessionobjects = new Dictionary<string, SessionObject>();
		}

		public void CleanUpFactories()
		{
			string cacheKey;
			var cacheKeyPrefix = string.Empty;

			var keysToRemove = new List<string>();

			lock (_lockObject)
			{
				foreach (var sessionObject in _sessionobjects)
				{
					cacheKey = sessionObject.Key;
					// Matches any key containing "BaseFactory" anywhere, not only as a suffix.
					if (cacheKey.Contains(cacheKeyPrefix + "BaseFactory"))
					{
						// Connections are closed before the entry is removed; keys are gathered
						// first because the dictionary cannot be changed while it is being
						// enumerated.
						CloseDBConnections(cacheKey);
						keysToRemove.Add(sessionObject.Key);
					}
				}

				foreach (var key in keysToRemove)
				{
					_sessionobjects.Remove(key);
				}
			}
		}

		/// <summary>
		/// closes all database connections stored in in memory cache for a session
		/// use this method carefully! if used to early there will not be a database connection - possibly an ObjectDisposedException 
		/// </summary>
		private void CloseDBConnections(string key)
		{
			// Only ModelDataCollection values have connections to close; any other value is left
			// as it is.
			var modelDataCollection = _sessionobjects[key].PeekValue() as ModelDataCollection;
			if (modelDataCollection != null)
			{
				try
				{
					var baseData = modelDataCollection[Branch.Base];
					if (baseData != null)
					{
#if OTHER_VERSION // the built 055 ModelData has no Connection property (the left-out ModelData.2 has); its CloseConnection does this job
						var connection = baseData.Connection;
						if (connection != null)
						{
							connection.Close();
						}
#else
						baseData.CloseConnection();
#endif
					}

					if (modelDataCollection[Branch.Mine] != null)
					{
#if OTHER_VERSION // the built 055 ModelData has no Connection property (the left-out ModelData.2 has); its CloseConnection does this job
						var connection = modelDataCollection[Branch.Loser].Connection;
						if (connection != null)
						{
							connection.Close();
						}
#else
						modelDataCollection[Branch.Mine].CloseConnection();
#endif
					}

					var winnerData = modelDataCollection[Branch.Theirs];
					if (winnerData != null)
					{
#if OTHER_VERSION // the built 055 ModelData has no Connection property (the left-out ModelData.2 has); its CloseConnection does this job
						var connection = winnerData.Connection;
						if (connection != null)
						{
							connection.Close();
						}
#else
						winnerData.CloseConnection();
#endif
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Tries to get a string from the cache.
		/// </summary>
		/// <param name="key">The key that was used in PutSessionObject.</param>
		/// <param name="value">Not Null: Item by value for the given key.</param>
		/// <returns>true: Operation successful; false: the item requested doesn't exist.</returns>
		public bool TryGetString(string key, out string value)
		{
			value = string.Empty;
			// A missing key and a stored null both return false, and value stays an empty string.
			var result = GetSessionObject<string>(key);

			if (result == null)
			{
				return false;
			}

			value = result.ToString();
			return true;
		}

		/// <summary>
		/// Gets the session object.
		/// </summary>
		/// <typeparam name="T">The type of the stored object.</typeparam>
		/// <param name="key">The key that was used in PutSessionObject.</param>
		/// <returns>Not Null: Item by value for the given key; Null: The item requested doesn't exist.</returns>
		public T GetSessionObject<T>(string key)
		{
			lock (_lockObject)
			{
				if (_sessionobjects.TryGetValue(key, out var sessionObject))
				{
					// Reading through Value refreshes the last access time; the cast throws if the
					// stored object is not of type T.
					return (T)sessionObject.Value;
				}
			}

			// For value types a missing key gives default(T), for example false for bool, so
			// absent and stored default look the same.
			return default(T);
		}

		/// <summary>
		/// all session ids that are active on the server
		/// </summary>
		public List<string> GetActiveSessionIds()
		{
			var result = new List<string>();
			lock (_lockObject)
			{
				foreach (var key in _sessionobjects.Keys)
				{
					// The session id is the part of the key before the first '|'; a key without
					// '|' is used whole.
					var elements = key.Split('|');
					if (!result.Contains(elements[0]))
					{
						result.Add(elements[0]);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// token states based on session objects
		/// </summary>
		public IEnumerable<string> GetFilteredActiveSessionIds(IEnumerable<SessionState> validSessionStates)
		{
			var sessionIds = GetActiveSessionIds();
			var sessionStates = validSessionStates as SessionState[] ?? validSessionStates.ToArray();
			if (!sessionStates.Any(ValidateSessionState))
			{
				yield break;
			}

			yield return "";
		}

		/// <summary>
		/// token states based on session objects
		/// </summary>
		public List<string> GetFilteredActiveSessionIds(SessionState? stateFilterFrom, SessionState? stateFilterUntil)
		{
			var sessionIds = GetActiveSessionIds();
			if (stateFilterFrom.HasValue || stateFilterUntil.HasValue)
			{
				if (!stateFilterFrom.HasValue)
				{
					// A missing lower bound falls back to Initial and a missing upper bound to
					// SessionDestroyed, so giving only one bound still filters.
					stateFilterFrom = SessionState.Initial;
				}

				if (!stateFilterUntil.HasValue)
				{
					stateFilterUntil = SessionState.SessionDestroyed;
				}

				bool ValidateSessionState(SessionState sessionState)
				{
					return sessionState >= stateFilterFrom && sessionState <= stateFilterUntil;
				}

				// The state is read from the active session, not per id, so the filter keeps
				// either every id or none.
				sessionIds = sessionIds.Where(a => ValidateSessionState(_userSessionManager.GetActiveSessionState())).ToList();
			}
			return sessionIds;
		}

		/// <summary>
		/// Puts an object into the Cache.
		/// </summary>
		/// <typeparam name="T">The type of the object.</typeparam>
		/// <param name="key">The key to use in GetSessionObject.</param>
		/// <param name="value">The object to be stored, can be null.</param>
		public void PutSessionObject<T>(string key, T value)
		{
			lock (_lockObject)
			{
				// An existing entry is always removed, so putting null deletes the key instead of
				// storing null.
				if (_sessionobjects.TryGetValue(key, out var sessionObject))
				{
					_sessionobjects.Remove(key);
				}

				if (value == null)
				{
					return;
				}

				_sessionobjects.Add(key, new SessionObject(value));
			}
		}

		/// <summary>
		/// removes object from cache that are not needed after the session completed, e.g. to prevent double-downloading of results
		/// </summary>
		public void RemoveCacheEntriesForSession()
		{
			var keysToRemove = new List<string>();
			lock (_lockObject)
			{
				foreach (var key in _sessionobjects)
				{
					if (!ShouldKeepInCache(key.Key))
					{
						keysToRemove.Add(key.Key);
					}
				}

				foreach (var key in keysToRemove)
				{
					_sessionobjects.Remove(key);
				}
			}
		}

		/// <summary>
		/// Returns true for IHO keys
		/// </summary>
		private bool ShouldKeepInCache(string key)
		{
			// These entries survive the end of a session so they stay readable after the session
			// data is cleared.
			return key.EndsWith("FrontendExitCode") ||
			       key.EndsWith("OnFrontendHeartbeat") ||
			       key.EndsWith("OnFrontendClose") ||
			       key.EndsWith("OnSelectOutputModel") ||
			       key.EndsWith("OnWriteOutputModel") ||
			       key.EndsWith("RestartApplication") ||
			       key.EndsWith("WasStartedWithArguments");
		}

		/// <summary>
		/// Frees cache items as follows: <br/>
		/// - Clears the session objects cache dictionary <br/>
		/// Then the garbage collector cleans up the memory. <br/>
		/// Memory usage could be even more reduced if MergeTreeNode implements IDisposable as well.
		/// </summary>
		public void Dispose()
		{
			lock (_lockObject)
			{
				_sessionobjects.Clear();
				// After Dispose the dictionary is null, so any further call on this instance
				// throws.
				_sessionobjects = null;
				GC.Collect();
			}
		}

		private bool ValidateSessionState(SessionState testAgainst)
		{
			return testAgainst == _userSessionManager.GetActiveSessionState();
		}
	}
}
