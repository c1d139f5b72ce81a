/*
 * Holds an output tab's name, text and numeric id in a plain mutable object that
 * RepositoryExtensions uses as the payload for the repository's output calls.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public class OutputTab
    {
        /// <summary>
        /// Starts at -1, so a tab built without an id carries -1, the same default that WriteOutput
        /// passes.
        /// </summary>
        private int _id = -1;
        private string _name;
        private string _text;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        /// <summary>
        /// Sets only Name; Text stays null and Id stays -1 until they are assigned.
        /// </summary>
        public static OutputTab WithName(string name)
        {
            return new OutputTab { Name = name };
        }
    }
}
