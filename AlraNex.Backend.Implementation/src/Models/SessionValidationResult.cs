/*
 * Collects the outcome of a session check. It starts as successful with an empty error list;
 * callers set Success and add messages to the list that ErrorMessages exposes.
 */
using System.Collections.Generic;

namespace AlraNex.Backend.Implementation.Models
{
    public class SessionValidationResult
    {
        private bool _success;

        private readonly List<string> _errorMessages;

        public SessionValidationResult()
        {
            Success = true;
            _errorMessages = new List<string>();
        }

        public bool Success
        {
            get => _success;
            set => _success = value;
        }

        public List<string> ErrorMessages => _errorMessages;
    }
}
