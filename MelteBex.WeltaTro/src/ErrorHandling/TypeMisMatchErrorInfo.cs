/*
 * Describes a mismatch between a type string and a classifier. The type string, the type reference
 * name and the classifier identifier go into the formatted message and are also kept as
 * properties. The caller picks the category, while the error code always joins the
 * unexpected-type, converter and database flags. Equals and GetHashCode cover those three values
 * as well as the message, code and category, so two instances built from the same arguments and
 * category compare equal.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.ErrorHandling {
    [ErrorInfo("Type Mismatch", "Type string does not match the name of the classifier.")]
    public sealed class TypeMismatchErrorInfo : ErrorInfo
    {
        private readonly string _type;
        private readonly string _typeRefName;
        private readonly Identifier _classifierGuid;


        /// <summary>
        /// The identifier fills the third placeholder of the resource template through its string
        /// form. The fields are assigned only after the base constructor has received that finished
        /// message.
        /// </summary>
        public TypeMismatchErrorInfo(string type, string typeRefName, Identifier classifierGuid, Category category)
	        : base(string.Format(Resources.TypeMismatch, type, typeRefName, classifierGuid), category, ErrorCode.UnexpectedType|ErrorCode.Converter|ErrorCode.EaDb)
        {
            _type = type;
            _typeRefName = typeRefName;
            _classifierGuid = classifierGuid;
        }

        /// <summary>
        /// Gets the type of the type ref node, which has the error.
        /// </summary>
        public string Type => _type;

        /// <summary>
        /// Gets the type ref name.
        /// </summary>
        public string TypeRefName => _typeRefName;

        /// <summary>
        /// Gets the guid of the classifier, which has the error.
        /// </summary>
        public Identifier ClassifierGuid => _classifierGuid;

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            if (!(obj is TypeMismatchErrorInfo item))
                return false;

            // ClassifierGuid is compared with the default comparer for Identifier. That comparer
            // uses the type's IEquatable implementation if it has one, and otherwise its Equals.
            return base.Equals(obj) &&
                   ErrorCode == item.ErrorCode &&
                   ErrorMessage == item.ErrorMessage &&
                   Category == item.Category &&
                   Type == item.Type &&
                   TypeRefName == item.TypeRefName &&
                   EqualityComparer<Identifier>.Default.Equals(ClassifierGuid, item.ClassifierGuid);
        }

        /// <see cref="object.GetHashCode()"/>
        public override int GetHashCode()
        {
            var hashCode = -998626834;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Type);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(TypeRefName);
            // Uses the same default comparer as Equals, so the identifier's hash agrees with the
            // way identifiers are compared.
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<Identifier>.Default.GetHashCode(ClassifierGuid);
            return hashCode;
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator ==(TypeMismatchErrorInfo left, TypeMismatchErrorInfo right)
        {
            return EqualityComparer<TypeMismatchErrorInfo>.Default.Equals(left, right);
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator !=(TypeMismatchErrorInfo left, TypeMismatchErrorInfo right)
        {
            return !(left == right);
        }
    }
}
