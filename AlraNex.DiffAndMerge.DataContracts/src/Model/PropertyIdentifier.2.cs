using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Identifies a property via its id and name
    /// </summary>
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    [DataContract]
    public class PropertyIdentifier: IComparable<PropertyIdentifier>
    {
        /// <summary>
        /// The numeric values feed into GetHashCode and CompareTo, so reordering the members
        /// changes hashes and sort order. Property is first and is therefore the default value.
        /// </summary>
        public enum PropertyType
        {
            Property,
            TaggedValue,
        }

        /// <summary>
        /// The guid of the tag definition for tagged values
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; private set; }

        /// <summary>
        /// ID of this property
        /// </summary>
        [DataMember(Name = "canonicalId")]
        public string CanonicalId => this.Type + "_" + ((this.Type != PropertyType.Property)
            ? this.Id
            : (!string.IsNullOrEmpty(this.PropertyName) ? (this.PropertyNamespace + this.PropertyName) : this.Name));

        /// <summary>
        /// Name of this property
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; private set; }

        /// <summary>
        /// (Only for MX elements) Internal property name of this qualitative property
        /// </summary>
        [DataMember(Name = "propertyName")]
        public string PropertyName { get; private set; }

        /// <summary>
        /// (Only for MX elements) Namespace of the internal property name of this qualitative property
        /// </summary>
        [DataMember(Name = "propertyNamespace")]
        public string PropertyNamespace { get; private set; }

        /// <summary>
        /// The type of property this instance represents.
        /// This is either a regular property or a tagged value.
        /// </summary>
        [DataMember(Name = "type")]
        public PropertyType Type { get; private set; }

        /// <summary>
        /// Creates an instance of PropertyIdentifier without any parameters.
        /// </summary>
        public PropertyIdentifier()
        {
            // Name is set to empty rather than null because GetHashCode calls Name.GetHashCode()
            // without a null check.
            this.Name = string.Empty;
            Type = PropertyType.Property;
        }

        /// <summary>
        /// Capture the name of a qualitative (ModelElement) property
        /// </summary>
        /// <param name="name">Name of the property</param>
        public PropertyIdentifier(string name)
        {
            Name = name;
            PropertyName = null;
            PropertyNamespace = null;
            Type = PropertyType.Property;
        }

        /// <summary>
        /// Creates a property identifier that is used for tagged values.
        /// </summary>
        /// <param name="name">the name of the tagged value</param>
        /// <param name="id">the guid of the tagged value</param>
        /// <param name="type">Specify whether this instance refers to a regular property or a tagged property</param>
        public PropertyIdentifier(string name, string id, PropertyType type)
        {
            // Only this constructor and the parameterless one are used for tagged values; every
            // other constructor leaves Id null. CanonicalId then falls back to Id for any type
            // other than Property, so a non-Property type with a null Id yields "TaggedValue_".
            this.Name = name;
            this.PropertyName = null;
            this.PropertyNamespace = null;
            this.Id = id;
            this.Type = type;
        }

        /// <summary>
        /// (Only for MX elements) Capture the name of a qualitative (ModelElement) property along with the internal property name
        /// </summary>
        /// <param name="name">Name of the qualitative property</param>
        /// <param name="propertyName">Internal name of the qualitative property</param>
        /// <param name="propertyNamespace">Namespace of the internal name of the qualitative property</param>
        public PropertyIdentifier(string name, string propertyName, string propertyNamespace)
        {
            Name = name;
            PropertyName = propertyName;
            PropertyNamespace = propertyNamespace;
            Type = PropertyType.Property;
        }

        /// <summary>
        /// Capture the name of a property along with the internal property name, its namespace and the property type
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="propertyName">Internal name of the property</param>
        /// <param name="propertyNamespace">Namespace of the internal name of the property</param>
        /// <param name="propertyType">Specify whether this instance refers to a regular property or a tagged property</param>
        public PropertyIdentifier(string name, string propertyName, string propertyNamespace, PropertyType propertyType)
        {
            Name = name;
            PropertyName = propertyName;
            PropertyNamespace = propertyNamespace;
            Type = propertyType;
        }

        /// <summary>
        /// Returns a copy of this instance with the property-name set to the given value.
        /// Only for MX elements, if a qualitative property name is available.
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <returns>A new copy of this object with the given property name set</returns>
        public PropertyIdentifier WithPropertyName(string propertyName)
        {
            // The copy always has Type Property and loses Id, because the three-string constructor
            // sets neither. The same applies to WithPropertyNamespace and WithName.
            return new PropertyIdentifier(this.Name, propertyName, this.PropertyNamespace);
        }

        /// <summary>
        /// Returns a copy of this instance with the property namespace set to the given value.
        /// Only for MX elements, if a qualitative property namespace is available.
        /// </summary>
        /// <param name="propertyNamespace">The namespace of the property</param>
        /// <returns>A new copy of this object with the given property namespace set</returns>
        public PropertyIdentifier WithPropertyNamespace(string propertyNamespace)
        {
            return new PropertyIdentifier(this.Name, this.PropertyName, propertyNamespace);
        }

        /// <summary>
        /// Creates a new property identifier with a different name but same qualitative name/namespace.
        /// Only for MX elements, if a qualitative property name is available.
        /// </summary>
        /// <param name="name">The new name</param>
        /// <returns>A new copy of this object with the given property name set</returns>
        public PropertyIdentifier WithName(string name)
        {
            return new PropertyIdentifier(name, this.PropertyName, this.PropertyNamespace);
        }


        /// <summary>
        /// Produces an identifier whose CanonicalId and equality depend on both name and id.
        /// </summary>
        public static PropertyIdentifier FromTaggedValue(string name, string id)
        {
            return new PropertyIdentifier(name, id, PropertyType.TaggedValue);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Name is hashed without a null check, so an identifier created with a null name throws
        /// here. The fields hashed match those compared in Equals, which keeps the type usable as a
        /// dictionary or set key.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;

                // Calculate the hash code based only on certain references
                hash = hash * 31 + Name.GetHashCode();
                hash = hash * 31 + (Id != null ? Id.GetHashCode() : 0);
                hash = hash * 31 + (PropertyName != null ? PropertyName.GetHashCode() : 0);
                hash = hash * 31 + (PropertyNamespace != null ? PropertyNamespace.GetHashCode() : 0);
                hash = hash * 31 + (int)Type;


                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            // Equality is field-based and excludes CanonicalId. Two identifiers with the same
            // CanonicalId but different Names are therefore not equal.
            if (!(obj is PropertyIdentifier pid))
            {
                return false;
            }

            // Perform comparison based only on certain references
            return Name == pid.Name && Id == pid.Id && PropertyName == pid.PropertyName &&
                   PropertyNamespace == pid.PropertyNamespace && Type == pid.Type;
        }

        /// <summary>
        /// Fields are compared ordinally in a fixed order: Name, Id, PropertyName,
        /// PropertyNamespace, Type. Null strings sort before any non-null value. A null other
        /// causes an exception.
        /// </summary>
        public int CompareTo(PropertyIdentifier other)
        {
            var cmp = string.Compare(Name, other.Name, StringComparison.Ordinal);
            if (cmp != 0) return cmp;
            cmp = string.Compare(Id, other.Id, StringComparison.Ordinal);
            if (cmp != 0) return cmp;

            cmp = string.Compare(PropertyName, other.PropertyName, StringComparison.Ordinal);
            if (cmp != 0) return cmp;

            cmp = string.Compare(PropertyNamespace, other.PropertyNamespace, StringComparison.Ordinal);
            if (cmp != 0) return cmp;

            cmp = Type.CompareTo(other.Type);
            if (cmp != 0) return cmp;

            return 0;
        }
    }
}
