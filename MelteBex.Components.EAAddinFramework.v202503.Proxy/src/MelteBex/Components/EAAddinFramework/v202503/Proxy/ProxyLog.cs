/*
 * Holds an exception list and a string queue, each created once and handed out by reference so
 * callers fill and drain them directly.
 */
using System;
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Proxy
{
    public class ProxyLog
    {
        private readonly List<Exception> _startErrors = new List<Exception>();
        public List<Exception> StartErrors => _startErrors;

        private readonly Queue<string> _info = new Queue<string>();
        public Queue<string> Info => _info;
    }
}
