using AlraNex.Connect.Common.ApiConnector.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    public class JamaItemField : ItemField<int>
    {
        public const string FIELDNAME_NAME = "name";
        public const string FIELDNAME_STATE = "status";

        /// <remarks>
        /// For readonly fields, this controls if Jama itself should update the field value.
        /// </remarks>
		public bool ReadOnlyAllowApiOverwrite { get; set; } = false;

        /// <summary>
        /// Set the value for this field name
        /// </summary>
        public override void SetName(string name)
        {
            Name = name;
            ServerName = name;

            // remove annotation
            var pos = ServerName.IndexOf('$');

            if (pos > -1)
            {
                Name = ServerName.Substring(0, pos);
            }
        }
    }
}
