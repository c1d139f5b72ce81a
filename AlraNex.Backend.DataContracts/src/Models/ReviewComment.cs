/*
 * Represents one review comment tied to an element by its GUID, optionally replying to another
 * comment, with a name, value, author and a creation date kept as a string. Update copies editable
 * content from another instance and leaves ElementGuid and CreationDate untouched.
 */
using System;
using System.Runtime.Serialization;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace AlraNex.Backend.DataContracts.Models
{
    [Serializable]
    public class ReviewComment
    {
        private string _elementGuid;
        private string _replyToGuid;
        private string _name;
        private string _value;
        /// <summary>
        /// Initialised when the object is constructed, from the local clock through
        /// ToUTCDateString, so each new comment is stamped unless CreationDate is set later.
        /// </summary>
        private string _creationDate = DateTime.Now.ToUTCDateString();
        private string _author;

        [DataMember(Name = "ElementGuid")]
        public string ElementGuid
        {
            get { return _elementGuid; }
            set { _elementGuid = value; }
        }

        [DataMember(Name = "ReplyToGuid")]
        public string ReplyToGuid
        {
            get { return _replyToGuid; }
            set { _replyToGuid = value; }
        }

        [DataMember(Name = "IsReply")]
        public bool IsReply
        {
            // Derived from ReplyToGuid and has no setter: a null, empty or whitespace-only value
            // means a top-level comment.
            get { return !String.IsNullOrWhiteSpace(ReplyToGuid); }
        }

        [DataMember(Name = "Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(Name = "Value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember(Name = "CreationDate")]
        public string CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        [DataMember(Name = "Author")]
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public void Update(ReviewComment other)
        {
            // Throws NullReferenceException if other is null. An empty ReplyToGuid in other turns
            // this comment back into a top-level one.
            Name = other.Name;
            Value = other.Value;
            Author = other.Author;
            ReplyToGuid = other.ReplyToGuid;
        }
    }
}
