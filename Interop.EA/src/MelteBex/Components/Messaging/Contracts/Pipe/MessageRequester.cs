/*
 * Sends one request over a named pipe and waits synchronously for its reply. Each call builds a
 * new PipeSender and serializes the request. It then runs the async exchange inside
 * RunOnAsyncContext, so the caller blocks until the exchange ends. Failures are not thrown to the
 * caller. They raise ConnectionIssue, and the call returns null, or default for the typed
 * overload.
 */
using MelteBex.Components.MessagingFramework.Contracts;
using MelteBex.Components.Messaging.Contracts;
using MelteBex.Components.Messaging.Contracts.Pipe.Com;
using System;

namespace MelteBex.Components.Messaging.Contracts.Pipe
{
    public class MessageRequester : IMessageRequester, IMessaging
    {
        private TimeSpan connectTimeout;
        private string address;

        public MessageRequester(string pipeName) : this(pipeName, TimeSpan.Zero) { }

        public MessageRequester(string pipeName, TimeSpan connectTimeout)
        {
            this.connectTimeout = connectTimeout;
            this.Address = pipeName;
            FileLogger.AddLogEntry($"pipeName={pipeName}, connectTimeout={this.connectTimeout}");
        }

        /// <summary>
        /// Starts with an empty delegate so that Invoke never meets a null event.
        /// </summary>
        public event EventHandler<ConnectionIssueEventArgs> ConnectionIssue = delegate { };

        public string Address { get => address; private set => address = value; }

        public void Request(string target, object value = null)
        {
            RequestInternal(Message.Request(target, value));
        }

        /// <summary>
        /// Returns default(T) when no reply came back or when ValueAs can't convert its value.
        /// </summary>
        public T Request<T>(string target, object value = null)
        {
            var response = RequestInternal(Message.Request(target, value));
            return response == null ? default(T) : response.ValueAs<T>();
        }

        private Message RequestInternal(Message messageSend)
        {
            Message messageResponse = null;
            // Set only at the very end of the async body, so it stays false when an exception cuts
            // the exchange short.
            bool requestCompleted = false;
            ThreadingExtensions.RunOnAsyncContext(async () =>
            {
                var sender = new PipeSender(Address, connectTimeout);
                var requestString = messageSend.Serialize();
                if (await sender.SendPipeMessageAsync(requestString))
                {
                    var responseString = await sender.GetStringResponseMessageAsync();
                    try
                    {
                        messageResponse = Message.Deserialize(responseString);
                        // A mismatched Id is reported, but the mismatched response is still
                        // returned to the caller.
                        if (messageResponse.Id != messageSend.Id)
                        {
                            OnConnectionIssue(ConnectionError.RequestResponseMismatch,
                                new FormatException($"Response not matching Request.\r\n Request: '{messageSend}'\r\n Response: '{messageResponse}'"));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A response that can't be parsed is only logged and is not reported
                        // through ConnectionIssue.
                        FileLogger.AddLogEntry($"{messageSend.Type} ({messageSend.Target}) - Deserialize error '{ex}'.\nmessageSend: '{requestString}'\nresponseString: {responseString}");
                    }
                }
                else
                {
                    // A failed send is reported as ConnectionTimeout, and no response is read.
                    OnConnectionIssue(ConnectionError.ConnectionTimeout);
                }
                requestCompleted = true;
            },
            (ex) =>
            {
                OnConnectionIssue(ConnectionError.ErrorRequesting, ex);
            });
            // Any exception path leaves the flag false, so such a request raises ErrorRequesting
            // and then ResponseTimeout.
            if (!requestCompleted)
            {
                OnConnectionIssue(ConnectionError.ResponseTimeout);
            }
            return messageResponse;
        }

        private void OnConnectionIssue(ConnectionError issue, Exception ex = null)
        {
            FileLogger.AddLogEntry($"OnConnectionIssue-{issue}: {ex}");
            // Handlers run synchronously on the requesting thread, inside the async context when
            // the event is raised from the exchange.
            this.ConnectionIssue.Invoke(this, new ConnectionIssueEventArgs(issue, ex));
        }
    }
}
