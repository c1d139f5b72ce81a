/*
 * Sends a request message over a named pipe and waits for the reply on a background thread for at
 * most MessageTimeout. Failures are reported through the ConnectionIssue event rather than thrown:
 * a failed connect, an exception on the worker thread, a reply whose Id differs from the
 * request's, or no completion in time. The caller gets null or default(T) when no reply was read.
 */
using System;
using MelteBex.Components.Messaging.v202503.Contracts.Pipe.Com;

namespace MelteBex.Components.Messaging.v202503.Contracts.Pipe
{

    public class MessageRequester : IMessageRequester
    {
        public string Address { get; private set; }

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event EventHandler<ConnectionIssueEventArgs> ConnectionIssue = (o, ev) => { };

        public MessageRequester(string pipeName)
        {
            Address = pipeName;
        }

        public void Request(string target, object value = null)
        {
            RequestInternal(Message.Request(target, value));
        }

        public T Request<T>(string target, object value = null)
        {
            var response = RequestInternal(Message.Request(target, value));
            // A reply read from JSON holds its value as a JsonElement, which ValueAs deserializes
            // into T.
            return response == null ? default(T) : response.ValueAs<T>();
        }

        private Message RequestInternal(Message request)
        {
            Message response = null;
            bool finished = false;
            // The worker thread sets response and finished, and the caller reads them after Join
            // returns.
            Action action = () =>
            {
                var pipeMessenger = new PipeSender(Address);

                if (pipeMessenger.SendPipeMessage(request.Serialize()))
                {
                    var stringResponse = pipeMessenger.GetStringResponseMessage();
                    response = Message.Deserialize(stringResponse);
                    // A mismatched reply is reported but still returned to the caller.
                    if (response.Id != request.Id)
                    {
                        var formatExc = new FormatException($"Response not matching Request.\r\n Request: '{request}'\r\n Response: '{response}'");
                        OnConnectionIssue(ConnectionError.RequestResponseMismatch, formatExc);
                    }
                }
                else
                {
                    OnConnectionIssue(ConnectionError.ConnectionTimeout);
                }
                finished = true;
            };

            Action<Exception> exceptionHandling = ex =>
            {
                OnConnectionIssue(ConnectionError.ErrorRequesting, ex);
            };

            action.RunInThreadAndJoin(Constants.MessageTimeout, exceptionHandling);
            // finished stays false when Join timed out or the worker threw before its end, so a
            // thrown exception raises ErrorRequesting and then ResponseTimeout as well.
            if (!finished)
            {
                OnConnectionIssue(ConnectionError.ResponseTimeout);
            }

            return response;
        }

        private void OnConnectionIssue(ConnectionError error, Exception ex = null)
        {
            ConnectionIssue(this, new ConnectionIssueEventArgs(error, ex));
        }
    }
}
