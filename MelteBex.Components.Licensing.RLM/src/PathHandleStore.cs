/*
 * Keeps one process-wide map from path strings to native handles, held in a lazily built instance
 * behind static methods. Every read and write of the map takes the private lock, so all threads
 * share one table. Look a path up with HasHandleForPath before calling GetHandleForPath.
 */
using System;
using System.Collections.Generic;

namespace MelteBex.Components.Licensing.RLM
{
    class PathHandleStore
    {
        /// <summary>
        /// The default Lazy mode builds the instance only once, even if several threads touch
        /// Instance first at the same time.
        /// </summary>
        static readonly Lazy<PathHandleStore> lazy = new Lazy<PathHandleStore>(() => new PathHandleStore());

        private Dictionary<string, IntPtr> _handlesForPath;

        public static object LockObj { get; } = new object();

        private static readonly object _lockObj = new object();

        private static PathHandleStore Instance { get => lazy.Value; }

        PathHandleStore()
        {
            _handlesForPath = new();
        }

        public static void AddPathHandle(string path, IntPtr handle) 
        {
          // Zero handles are dropped, so no path ever maps to IntPtr.Zero.
          if(handle == IntPtr.Zero)
          {
            return;
          }
          
            lock (_lockObj)
            {
                // Throws ArgumentException if the path is already stored, rather than replacing
                // its handle.
                Instance._handlesForPath.Add(path, handle);
            }
        }

        public static void RemovePathHandle(string path)
        {
            if (HasHandleForPath(path))
            {
                lock (_lockObj)
                {
                    Instance._handlesForPath.Remove(path);
                }
            }
        }

        public static bool HasHandleForPath(string path)
        {
            lock (_lockObj)
            {
                return Instance._handlesForPath.ContainsKey(path);
            }
        }

        public static IntPtr GetHandleForPath(string path)
        {

            lock (_lockObj)
            {
                // Throws KeyNotFoundException when no handle is stored for the path.
                return Instance._handlesForPath[path];
            }
        }

    }
}
