/*
 * Sends a request Message over a named pipe, waits for the reply and reports failures through the
 * ConnectionIssue event. Both Request overloads build a Message with a fresh Id and pass it to
 * RequestInternal. RequestInternal creates a PipeSender, serializes and sends the request, reads
 * the reply string and deserializes it. Every reported issue is written to the file log before the
 * event is raised.
 */
using System;
using System.Text.Json;
using MelteBex.Components.Messaging.Contracts.Pipe.Com;
using MelteBex.Components.MessagingFramework.Contracts;

namespace MelteBex.Components.Messaging.Contracts.Pipe
{
    public class MessageRequester : IMessageRequester
    {
        public string Address { get; private set; }

        private TimeSpan _connectTimeout;

        /// <summary>
        /// The empty default handler lets the event be raised without a null check.
        /// </summary>
        public event EventHandler<ConnectionIssueEventArgs> ConnectionIssue = (_,__) => { };

        /// <summary>
        /// Zero makes PipeSender fall back to Constants.Connectimeout.
        /// </summary>
        public MessageRequester(string pipeName) : this(pipeName, TimeSpan.Zero)
        {
        }

        public MessageRequester(string pipeName, TimeSpan connectTimeout)
        {
            _connectTimeout = connectTimeout;
            Address = pipeName;
            FileLogger.AddLogEntry($"pipeName={pipeName}, connectTimeout={_connectTimeout}");
        }

        public void Request(string target, object value = default)
        {
            var request = Message.Request(target, value);
            RequestInternal(request);
        }

        public T Request<T>(string target, object value = default)
        {
            var request = Message.Request(target, value);
            var response = RequestInternal(request);
            // Any failure leaves response null and gives default(T), so Request<int> then returns
            // 0, the same as a real zero; only ConnectionIssue tells the two apart.
            return response == null ? default(T) : response.ValueAs<T>();
        }

        /// <summary>
        /// Blocks on an AsyncContext until the async send and receive finish; returns null on
        /// failure.
        /// </summary>
        private Message RequestInternal(Message request)
        {
            Message response = null;
            // Set only as the lambda's last step, so after RunOnAsyncContext it shows whether the
            // whole send and receive ran to the end.
            var finished = false;

            ((Action)(async () =>
                {
                    // A new PipeSender per call, so no connection is shared between requests.
                    var pipe = new PipeSender(Address, _connectTimeout);
                    var messageSend = request.Serialize();
                    var connected = await pipe.SendPipeMessageAsync(messageSend);
                    if(connected)
                    {
                        var responseString = await pipe.GetStringResponseMessageAsync();
                        try
                        {
                            response = Message.Deserialize(responseString);
                            if(response.Id != request.Id)
                            {
                                // A mismatched Id is reported but the response is still returned.
                                OnConnectionIssue(ConnectionError.RequestResponseMismatch, new FormatException($"Response not matching Request.\r\n Request: '{request}'\r\n Response: '{response}'"));
                            }
                        }
                        catch(Exception ex)
                        {
                            // A deserialize error is only logged: response stays null, finished is
                            // still set, and no ConnectionIssue is raised.
                            FileLogger.AddLogEntry($"{request.Type} ({request.Target}) - Deserialize error '{ex}'.\nmessageSend: '{messageSend}'\nresponseString: {responseString}");
                        }
                    }
                    else
                    {
                        // SendPipeMessageAsync returned false, so nothing is read and response
                        // stays null.
                        OnConnectionIssue(ConnectionError.ConnectionTimeout);
                    }

                    // Left false only when the lambda threw, which also reports ErrorRequesting
                    // first.
                    finished = true;
                }
            ))
            .RunOnAsyncContext(ex =>
            {
                OnConnectionIssue(ConnectionError.ErrorRequesting, ex);
            });

            // A failed request therefore also raises ResponseTimeout.
            if(!finished)
            {
                OnConnectionIssue(ConnectionError.ResponseTimeout);
            }

            return response;
        }

        private void OnConnectionIssue(ConnectionError error, Exception ex = null)
        {
            // The log entry comes first, so the issue is recorded even if a subscriber throws.
            FileLogger.AddLogEntry($"OnConnectionIssue-{error}: {ex}");
            ConnectionIssue(this, new ConnectionIssueEventArgs(error, ex));
        }
    }
}
