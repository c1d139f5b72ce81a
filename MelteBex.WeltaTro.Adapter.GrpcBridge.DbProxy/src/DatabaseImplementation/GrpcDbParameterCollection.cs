/*
 * Keeps an ADO.NET parameter list in step with the Parameters list of a RemoteDbCommand. Add,
 * Remove, both RemoveAt overloads, both SetParameter overloads and Clear change the local list of
 * GrpcDbParameter wrappers and the command's list together, so position i in one matches position
 * i in the other. Reads and name lookups use only the local list and match ParameterName by
 * case-sensitive ordinal string equality. Only GrpcDbParameter values are accepted, and Insert is
 * not supported, so new parameters can only be appended.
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
        private readonly List<GrpcDbParameter> _GrpcDbParameter = new List<GrpcDbParameter>();
        /// <summary>
        /// The command whose Parameters list mirrors _GrpcDbParameter; it comes from the
        /// constructor.
        /// </summary>
        private RemoteDbCommand _RemoteDbCommand;
        private readonly object _SyncRoot;

        public GrpcDbParameterCollection(RemoteDbCommand remoteCommand)
        {
            _RemoteDbCommand = remoteCommand;
        }

        /// <summary>
        /// The cast rejects any other parameter type with InvalidCastException before either list
        /// changes. Both lists then grow by one, so the returned index is the new last position: 0
        /// for the first parameter, 2 for the third.
        /// </summary>
        public override int Add(Object value)
        {
            var converted = (GrpcDbParameter)value;
            _RemoteDbCommand.Parameters.Add(converted.RemoteDbParameter);
            _GrpcDbParameter.Add(converted);
            return _GrpcDbParameter.Count - 1;
        }
        public override bool Contains(Object value)
        {
            return _GrpcDbParameter.Contains((GrpcDbParameter)value);
        }
        public override void Clear()
        {
            _GrpcDbParameter.Clear();
            _RemoteDbCommand.Parameters.Clear();
        }
        public override int IndexOf(Object value)
        {
            return _GrpcDbParameter.IndexOf((GrpcDbParameter)value);
        }
        /// <summary>
        /// Parameters can only be appended through Add, so every Insert call fails.
        /// </summary>
        public override void Insert(int index, Object value)
        {
            throw new NotSupportedException();
        }
        public override void Remove(Object value)
        {
            var converted = (GrpcDbParameter)value;
            _GrpcDbParameter.Remove(converted);
            _RemoteDbCommand.Parameters.Remove(converted.RemoteDbParameter);
        }
        /// <summary>
        /// Removes the same position from both lists, which depends on the two lists staying
        /// aligned.
        /// </summary>
        public override void RemoveAt(int index)
        {
            _GrpcDbParameter.RemoveAt(index);
            _RemoteDbCommand.Parameters.RemoveAt(index);
        }
        public override void RemoveAt(String parameterName)
        {
            // Walking from the end removes every parameter with this name, because removing index
            // i shifts only later entries, and those were already checked. With names [a, b, a] it
            // removes index 2 and then index 0, leaving [b]. An unknown name removes nothing.
            for (var i = _GrpcDbParameter.Count - 1; i >= 0; i--)
            {
                if (_GrpcDbParameter[i].ParameterName.Equals(parameterName))
                {
                    RemoveAt(i);
                }
            }
        }
        protected override void SetParameter(int index, DbParameter value)
        {
            var converted = (GrpcDbParameter)value;
            _GrpcDbParameter[index] = converted;
            _RemoteDbCommand.Parameters[index] = converted.RemoteDbParameter;
        }
        /// <summary>
        /// Replaces only the first parameter whose name matches, at the same position in both
        /// lists. If no name matches, nothing changes and no error is raised.
        /// </summary>
        protected override void SetParameter(String parameterName, DbParameter value)
        {
            for (var i = 0; i < _GrpcDbParameter.Count; i++)
            {
                if (_GrpcDbParameter[i].ParameterName.Equals(parameterName))
                {
                    SetParameter(i, value);
                    return;
                }
            }
        }

        // Count property 
        public override int Count => _GrpcDbParameter.Count;

        public override Object SyncRoot => _SyncRoot;

        /// <summary>
        /// Returns the position of the first match, or -1 when no parameter has this name.
        /// </summary>
        public override int IndexOf(String parameterName)
        {
            for (var i = 0; i < _GrpcDbParameter.Count; i++)
            {
                if (_GrpcDbParameter[i].ParameterName.Equals(parameterName))
                {
                    return i;
                }
            }
            return -1;
        }
        public override IEnumerator GetEnumerator()
        {
            return _GrpcDbParameter.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return _GrpcDbParameter[index];
        }

        /// <summary>
        /// Unlike IndexOf, a name that is not found here throws ArgumentException instead of
        /// returning -1.
        /// </summary>
        protected override DbParameter GetParameter(String parameterName)
        {
            for (var i = 0; i < _GrpcDbParameter.Count; i++)
            {
                if (_GrpcDbParameter[i].ParameterName.Equals(parameterName))
                {
                    return _GrpcDbParameter[i];
                }
            }
            throw new ArgumentException("Parameter '" + parameterName + "' not found in the collection.");
        }
        public override bool Contains(String parameterName)
        {
            return _GrpcDbParameter.Any(p => p.ParameterName.Equals(parameterName));
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_GrpcDbParameter).CopyTo(array, index);
        }

        // AddRange method 
        public override void AddRange(Array values)
        {
            // The first pass checks every element before anything is added, so one wrong element
            // leaves the collection unchanged. The test compares the exact runtime type, so a
            // subclass of GrpcDbParameter is rejected as well.
            foreach (var parameter in values)
            {
                if (parameter.GetType() != typeof(GrpcDbParameter))
                {
                    throw new ArgumentException("Only " + nameof(GrpcDbParameter) + " values are supported");
                }
            }

            foreach (var parameter in values)
            {
                Add(parameter);
            }
        }

        // IsFixedSize property
        public override bool IsFixedSize => false;

        // IsReadOnly property 
        public override bool IsReadOnly => false;

        // IsSynchronized property 
        public override bool IsSynchronized => false;
    }
}
