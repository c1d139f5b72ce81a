/*
 * Holds one user's identity, name and email, and exposes the key and API type needed to use it
 * both as a user and as an API item.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    [System.Diagnostics.DebuggerDisplay("Id: {Id}, UserName: {UserName}")]
    public class PolarionUser : IUser<string>, IItemApi<string>
    {

        /// <summary>
        /// Unlike the other fields, the id has no default, so Id must be set before Key is read.
        /// </summary>
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Key => Id.ToString();

        /// <summary>
        /// Name and email fields start empty, so FullName never meets a null part unless null is
        /// assigned.
        /// </summary>
        private string _username = string.Empty;
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _lastName = string.Empty;
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        private string _firstName = string.Empty;
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        /// <summary>
        /// LastName "Doe" and FirstName "Jane" give "Doe, Jane"; with both empty the result is ",
        /// ".
        /// </summary>
        public string FullName => LastName + ", " + FirstName;

        private string _email = string.Empty;
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string ApiType => "users";
    }
}
