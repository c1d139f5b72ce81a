/*
 * Keeps two parallel lists in step. One is the local list of GrpcDbParameter objects handed back
 * to callers; the other is the Parameters list of the RemoteDbCommand passed to the constructor,
 * which receives each parameter's RemoteDbParameter. Each mutating method other than
 * Remove(object) changes both lists at the same index, so position i in one matches position i in
 * the other. Reads, counts and enumeration use only the local list. Name lookups use
 * string.Equals, which is ordinal and case-sensitive, and Insert and CopyTo throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    public class GrpcDbParameterCollection : DbParameterCollection
    {
        private readonly List<GrpcDbParameter> _parameters = new List<GrpcDbParameter>();
        /// <summary>
        /// Not created here: the collection only writes into this command's Parameters list, which
        /// has to stay aligned with _parameters index for index.
        /// </summary>
        private RemoteDbCommand _remoteCommand;

        public GrpcDbParameterCollection(RemoteDbCommand remoteCommand)
        {
            _remoteCommand = remoteCommand;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type before either list changes; the
        /// remote list is appended first, then the local one, so the returned index is valid in
        /// both.
        /// </summary>
        public override int Add(object value)
        {
            var parameter = (GrpcDbParameter) value;
            _remoteCommand.Parameters.Add(parameter.RemoteDbParameter);
            _parameters.Add(parameter);
            // Returns the index of the added parameter.
            return _parameters.Count - 1;
        }

        public override bool Contains(object value)
        {
            return _parameters.Contains((GrpcDbParameter) value);
        }

        public override void Clear()
        {
            _parameters.Clear();
            _remoteCommand.Parameters.Clear();
        }

        public override int IndexOf(object value)
        {
            return _parameters.IndexOf((GrpcDbParameter) value);
        }

        public override void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public override void Remove(object value)
        {
            var parameter = (GrpcDbParameter) value;
            _parameters.Remove(parameter);
            _remoteCommand.Parameters.Remove(parameter.RemoteDbParameter);
        }

        /// <summary>
        /// Removing by index from both lists keeps them aligned; an out-of-range index throws
        /// ArgumentOutOfRangeException from the local list before the remote list is touched.
        /// </summary>
        public override void RemoveAt(int index)
        {
            _parameters.RemoveAt(index);
            _remoteCommand.Parameters.RemoveAt(index);
        }

        /// <summary>
        /// Walks backwards so that a removal does not shift entries still to be visited, and
        /// removes every entry with the name. For example, with names [a, b, a], removing a deletes
        /// index 2 and then index 0, leaving [b]; no match leaves both lists unchanged.
        /// </summary>
        public override void RemoveAt(string parameterName)
        {
            for (var idx = _parameters.Count - 1; idx >= 0; idx--)
            {
                if (_parameters[idx].ParameterName.Equals(parameterName))
                {
                    RemoveAt(idx);
                }
            }
        }

        /// <summary>
        /// Replaces the pair at one position in both lists; a wrong type fails at the cast, and a
        /// bad index fails at the local assignment, before the remote list changes.
        /// </summary>
        protected override void SetParameter(int index, DbParameter value)
        {
            var parameter = (GrpcDbParameter) value;
            
            _parameters[index] = parameter;
            _remoteCommand.Parameters[index] = parameter.RemoteDbParameter;
        }

        /// <summary>
        /// Only the first parameter with the name is replaced; if none matches, nothing happens and
        /// no error is raised.
        /// </summary>
        protected override void SetParameter(string parameterName, DbParameter value)
        {
            for (var idx = 0; idx < _parameters.Count; idx++)
            {
                if (_parameters[idx].ParameterName.Equals(parameterName))
                {
                    SetParameter(idx, value);
                    break;
                }
            }
        }

        public override int Count => _parameters.Count;

        /// <summary>
        /// Each collection gets its own lock object, but IsSynchronized is false and nothing in
        /// this class takes the lock.
        /// </summary>
        public override object SyncRoot { get; } = new object();

        /// <summary>
        /// Returns the position of the first match, or -1 when there is none; GetParameter by name
        /// uses the same scan but throws ArgumentException instead.
        /// </summary>
        public override int IndexOf(string parameterName)
        {
            for (var idx = 0; idx < _parameters.Count; idx++)
            {
                if (_parameters[idx].ParameterName.Equals(parameterName))
                {
                    return idx;
                }
            }

            return -1;
        }

        public override IEnumerator GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return _parameters[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            for (var idx = 0; idx < _parameters.Count; idx++)
            {
                if (_parameters[idx].ParameterName.Equals(parameterName))
                {
                    return _parameters[idx];
                }
            }

            throw new ArgumentException("Could not find parameter with name " + parameterName);
        }

        public override bool Contains(string parameterName)
        {
            return _parameters.Any(p => p.ParameterName.Equals(parameterName));
        }

        public override void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every element is checked first, so a wrong type throws before anything is added and the
        /// collection stays unchanged. The exact type comparison also rejects subclasses of
        /// GrpcDbParameter, and a null element throws NullReferenceException at GetType.
        /// </summary>
        public override void AddRange(Array values)
        {
            foreach (var p in values)
            {
                if (p.GetType() != typeof(GrpcDbParameter))
                {
                    throw new ArgumentException("Unsupported type");
                }
            }

            foreach (var p in values)
            {
                Add(p);
            }
        }

        public override bool IsFixedSize => false;

        public override bool IsReadOnly => false;

        public override bool IsSynchronized => false;
    }
}
