using System;
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Proxy
{
    public class ProxyLog
    {
        /// <summary>
        /// The list is exposed directly, so callers add and clear start errors through it.
        /// </summary>
        private readonly List<Exception> _startErrors = new List<Exception>();

        /// <summary>
        /// Errors occurred during start of the proxy.
        /// </summary>
        public List<Exception> StartErrors => _startErrors;

        /// <summary>
        /// Nothing here limits the queue size, so callers must dequeue to keep only recent entries.
        /// </summary>
        private readonly Queue<string> _info = new Queue<string>();

        /// <summary>
        /// Recent, recurring infos/warnings/errors.
        /// </summary>
        public Queue<string> Info => _info;
    }
}
