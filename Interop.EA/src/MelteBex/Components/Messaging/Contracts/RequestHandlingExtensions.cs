/*
 * Wraps a handler delegate so that its result, or any exception it throws, becomes a reply to the
 * request. This lets HandleRequest subscribers set Response in a single expression.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public static class RequestHandlingExtensions
    {
        public static Message HandleRequestWith<T, U>(this Message request, Func<T, U> action)
        {
            try
            {
                return request.RespondWith(action(request.ValueAs<T>()));
            }
            catch (Exception ex)
            {
                return request.RespondWith(ex);
            }
        }

        public static Message HandleRequestWith<T>(this Message request, Func<T> action)
        {
            try
            {
                return request.RespondWith(action());
            }
            catch (Exception ex)
            {
                return request.RespondWith(ex);
            }
        }

        /// <summary>
        /// The inner lambda returns an empty response Message, and the Func&lt;T&gt; overload then
        /// wraps that Message as the Value of a second response.
        /// </summary>
        public static Message HandleRequestWith<T>(this Message request, Action<T> action)
        {
            return request.HandleRequestWith(() =>
            {
                // The action runs inside the wrapped try, so an exception it throws becomes an
                // Error reply.
                action(request.ValueAs<T>());
                return request.RespondEmpty();
            });
        }

        public static Message HandleRequestWith(this Message request, Action action)
        {
            return request.HandleRequestWith(() =>
            {
                action();
                return request.RespondEmpty();
            });
        }
    }
}
