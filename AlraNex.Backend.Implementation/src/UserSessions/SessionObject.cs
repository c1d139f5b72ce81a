using System;

namespace AlraNex.Backend.Implementation.UserSessions
{
	/// <summary>
	/// cached value together with the time of its last access
	/// </summary>
	internal class SessionObject
	{
		private object _value;
		private DateTime _lastAccess;

		/// <summary>
		/// Setting through Value also stamps the creation time as the last access.
		/// </summary>
		internal SessionObject(object value)
		{
			Value = value;
		}

		private void Touch()
		{
			_lastAccess = DateTime.Now;
		}

		/// <summary>
		/// returns the value without updating the time of last access
		/// </summary>
		internal object PeekValue()
		{
			return _value;
		}

		internal object Value
		{
			get
			{
				Touch();
				return _value;
			}
			set
			{
				Touch();
				_value = value;
			}
		}
	}
}
