/*
 * Carries one model object through a migration step. Each helper stores the object returned by the
 * edit it makes, and the applicator compares the final object with the original reference to
 * decide whether to write it back.
 */
using MelteBex.WeltaTro.Contracts;
using System;

namespace MelteBex.WeltaTro.Migrations
{
    public partial class MigrationArguments
    {
        private const string UmlTypeInfoTag = "UmlType";
        private const string UmlTypeAlternative = WeltaTroMetaInfoTags.MODEL_OBJECT_TYPE;

        public MigrationArguments(IIntermediateObject @object, Lazy<IIntermediateObject> owner)
        {
            Object = @object;
            _originalObject = @object;
            Owner = owner;
            Modifications = 0;

            // The UML type is read from the UmlType tag, falling back to the model object type
            // tag. It is null when neither tag is present.
            UmlType = @object.MetaInfo.GetInfoTag(UmlTypeInfoTag) ?? @object.MetaInfo.GetInfoTag(UmlTypeAlternative) ;
        }

        private IIntermediateObject _originalObject;
        private IIntermediateObject _object;
        private string _umlType;

        private Lazy<IIntermediateObject> _owner;
        private int _modifications;

        public IIntermediateObject Object
        {
            get => _object;
            set => _object = value;
        }

        public string UmlType
        {
            get => _umlType;
            set => _umlType = value;
        }

        public Lazy<IIntermediateObject> Owner { get => _owner; set => _owner = value; }
        public int Modifications { get => _modifications; set => _modifications = value; }

        /// <summary>
        /// A null value leaves the object untouched rather than removing the property.
        /// </summary>
        public void SetProperty(string name, string @namespace, string value)
        {
            if (value is null)
            {
                return;
            }
            Object = Object.AddOrUpdateProperty(name, @namespace, value);
        }

        public void RemoveProperty(string name, string @namespace)
        {
            Object = Object.RemoveProperty(name, @namespace);
        }

        public void DeleteTag(string name)
        {
            Object = Object.DeleteTag(name);
        }

        public void SetTag(string name, string value)
        {
            Object = Object.AddOrUpdateTag(name, value);
        }

        /// <summary>
        /// This is a reference comparison. Any helper call that returns a new instance counts as an
        /// update even if its content is equal, while a helper that returns the same instance does
        /// not.
        /// </summary>
        public bool WasObjectUpdated => !ReferenceEquals(_originalObject, Object);
    }
}
