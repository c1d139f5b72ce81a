using System;
using System.Runtime.Serialization;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    ///     Class that represents information with different properties.
    /// </summary>
    [DataContract]
    public class InformationEntry
    {
        /// <summary>
        ///     Gets the state of the information.
        /// </summary>
        public InformationState State { get; private set; }

        /// <summary>
        ///     Gets the title of the information.
        /// </summary>
        [DataMember]
        public string Title { get; private set; }

        /// <summary>
        ///     Gets the description of the information.
        /// </summary>
        [DataMember]
        public string Description { get; private set; }

        /// <summary>
        ///     Creates a new instance of the <see cref="InformationEntry" /> class with the specified parameters.
        /// </summary>
        /// <param name="state">State of the information.</param>
        /// <param name="title">Title of the information.</param>
        /// <param name="targetElement">Element targeted to get information.</param>
        /// <param name="thrownException">Exception that was thrown to get the information.</param>
        /// <param name="description">Description of the information.</param>
        public InformationEntry(InformationState state, string title, object targetElement, Exception thrownException, string description)
        {
            // State, TargetElement and ThrownException carry no DataMember attribute, so only
            // Title, Description and ElementGuid are serialized.
            State = state;
            Title = title;
            TargetElement = targetElement;
            ThrownException = thrownException;
            // The constructor that takes only an exception uses its Message as the description, or
            // an empty string when the exception is null.
            Description = description;
        }

        /// <summary>
        ///     Creates a new instance of the <see cref="InformationEntry" /> class with the specified parameters.
        /// </summary>
        /// <param name="state">State of the information.</param>
        /// <param name="title">Title of the information.</param>
        /// <param name="targetElement">Element targeted to get information.</param>
        /// <param name="description">Description of the information.</param>
        public InformationEntry(InformationState state, string title, object targetElement, string description) : this(state, title, targetElement, null, description)
        {            
        }

        /// <summary>
        ///     Creates a new instance of the <see cref="InformationEntry" /> class with the specified parameters.
        /// </summary>
        /// <param name="state">State of the information.</param>
        /// <param name="title">Title of the information.</param>
        /// <param name="targetElement">Element targeted to get information.</param>
        /// <param name="thrownException">Exception that was thrown to get the information.</param>
        public InformationEntry(InformationState state, string title, object targetElement, Exception thrownException) : this(state, title, targetElement, thrownException, thrownException == null ? String.Empty : thrownException.Message)
        {
        }

        /// <summary>
        ///     Gets the element targeted to extract information.
        /// </summary>
        public object TargetElement { get; private set; }

        /// <summary>
        ///     Gets the exception that was thrown to extract information.
        /// </summary>
        public Exception ThrownException { get; private set; }

        /// <summary>
        ///     Gets the element GUID, if the exception is on with an element.
        /// </summary>
        [DataMember]
        public string ElementGuid
        {
            get
            {
                // A GUID is available only when the exception is a BaseElementException. In every
                // other case, including no exception, the result is an empty string, never null.
                BaseElementException exception = (ThrownException as BaseElementException);
                if (exception != null)
                {
                    return exception.Guid.Id;
                }

                return String.Empty;
            }
        }

        /// <summary>
        ///     Gets the stack-trace of the exception.
        /// </summary>
        public string StackTrace
        {
            get
            {
                // The result is an empty string when no exception was recorded.
                if (ThrownException != null)
                {
                    return ThrownException.StackTrace;
                }

                return String.Empty;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            if (ThrownException != null)
            {
                // The full exception text, including its stack trace, follows the header on a new
                // line.
                return $"{State}-{Title} [{Description}] \n {ThrownException}";
            }

            return $"{State}-{Title} [{Description}]";
        }
    }
}
