/*
 * Wraps a handler so that whatever it returns becomes a Response to the request and anything it
 * throws becomes an Error response; both keep the request's Id. The overloads differ in whether
 * the handler takes the request's Value, converted with ValueAs, and whether it returns a value.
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
                // A Value that cannot be converted reaches the action as default(T), for example 0
                // for int, rather than throwing.
                var value = action(request.ValueAs<T>());
                return request.RespondWith(value);
            }
            catch(Exception ex)
            {
                return request.RespondWith(ex);
            }
        }

        public static Message HandleRequestWith<T>(this Message request, Func<T> action)
        {
            try
            {
                var value = action();
                return request.RespondWith(value);
            }
            catch(Exception ex)
            {
                return request.RespondWith(ex);
            }
        }

        public static Message HandleRequestWith<T>(this Message request, Action<T> action)
        {
            // The action is wrapped in a Func so that the Func overload's try/catch also turns its
            // exceptions into Error responses.
            return request.HandleRequestWith(() =>
                        {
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
