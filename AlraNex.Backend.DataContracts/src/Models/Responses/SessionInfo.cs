/*
 * Holds one live IAlraNexSession together with its state, id, client identity and IP, and its
 * start time as a string.
 */
using AlraNex.Backend.DataContracts.Interfaces;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class SessionInfo
    {
        public IAlraNexSession Session { get; set; }
        public string SessionState { get; set; }
        /// <summary>
        /// Here SessionState names the type, not the string property above, because a type position
        /// only looks up types.
        /// </summary>
        public SessionState SessionStateIndex { get; set; }
        public string SessionId { get; set; }
        public string ClientIdentity { get; set; }
        public string ClientIp { get; set; }
        public string StartedAt { get; set; }
        
    }
}
