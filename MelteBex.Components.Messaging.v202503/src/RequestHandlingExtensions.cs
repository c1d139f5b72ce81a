/*
 * Lets a HandleRequest subscriber run a function or action on the request's value and get the
 * reply message back, with any exception turned into an Error reply carrying the same Id.
 */
using System;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public static class RequestHandlingExtensions
    {
        public static Message HandleRequestWith<T, U>(this Message request, Func<T, U> action)
        {
            try
            {
                var response = action(request.ValueAs<T>());
                return request.RespondWith(response);
            }
            catch (Exception exc)
            {
                return request.RespondWith(exc);
            }
        }

        public static Message HandleRequestWith<T>(this Message request, Func<T> action)
        {
            try
            {
                var response = action();
                return request.RespondWith(response);
            }
            catch (Exception exc)
            {
                return request.RespondWith(exc);
            }
        }

        /// <summary>
        /// The lambda returns an already built empty reply, so RespondWith wraps it as the Value of
        /// an outer Response message.
        /// </summary>
        public static Message HandleRequestWith<T>(this Message request, Action<T> action)
        {
            return request.HandleRequestWith(() =>
            {
                // ValueAs gives default(T) when the value cannot be converted, so the action may
                // receive null or zero.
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
