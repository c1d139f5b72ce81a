/*
 * Jama user model, built either from an id alone or from the API's User model. Its strings start
 * as empty, and Key is the id as text.
 */
using System.Diagnostics;
using AlraNex.Connect.Common.ApiConnector.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    [DebuggerDisplay("Id: {Id}, UserName: {UserName}")]
    public class JamaUser : IUser<int>
    {
        private int _id;
        private string _userName = string.Empty;
        private string _lastName = string.Empty;
        private string _firstName = string.Empty;
        private string _email = string.Empty;

        public JamaUser(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Values are copied as the API model holds them, so a null from the model replaces the
        /// empty default.
        /// </summary>
        public JamaUser(Components.OpenApi.Model.User user)
        {
            Id = user.Id;

            UserName = user.Username;
            FirstName = user.FirstName;
            LastName = user.LastName;
            Email = user.Email;
        }

        public virtual string UserName
        {
            get => _userName;
            set => _userName = value;
        }

        public int Id
        {
            get => _id;
            set => _id = value;
        }

        public string Key => Id.ToString();

        public string LastName
        {
            get => _lastName;
            set => _lastName = value;
        }

        public string FirstName
        {
            get => _firstName;
            set => _firstName = value;
        }

        /// <summary>
        /// First and last name joined by one space. An empty first name gives a leading space, and
        /// empty names on both sides give " ".
        /// </summary>
        public virtual string FullName => FirstName + @" " + LastName;

        public string Email
        {
            get => _email;
            set => _email = value;
        }

        public string ApiType => "users";

    }
}
