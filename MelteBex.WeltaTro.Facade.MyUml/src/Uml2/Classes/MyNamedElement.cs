/*
 * Stores the naming data of a UML element (name, documentation, alias, leaf flag and visibility)
 * as properties on the intermediate object, and derives identifier-safe forms from the name.
 * NameNormalized cleans Name into an identifier. QualifiedName joins that identifier to the
 * namespace the facade's NamespaceStrategy builds for this element. NameUniquified appends the
 * element's normalized hash code to the raw Name.
 */
using System;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyNamedElement : MyUmlElement, IMyNamedElement
    {
        private static readonly Regex _leadingNumberRegex = new Regex(@"^[\d]", RegexOptions.Compiled);
        private static readonly Regex _nonAlphaNumericRegex = new Regex(@"[^a-zA-Z0-9]", RegexOptions.Compiled);

        #region Properties

        #region Name

        public virtual string Name
        {
            get => IntermediateObject.GetPropertyValue(nameof(Name), "");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Name), value);
        }
        /// <summary>
        /// For a namespace string N, the name "my class" yields N, then the strategy's separator,
        /// then "my_class". When the namespace string is null or empty, only "my_class" is
        /// returned.
        /// </summary>
        public virtual string QualifiedName => !string.IsNullOrEmpty(NamespaceString) ? 
            $"{NamespaceString}{OwningFacade.NamespaceStrategy.Separator}{NameNormalized}" : 
            NameNormalized; 

        /// <summary>
        /// Example: Name "Foo" with hash code -42 gives "-42", whose minus sign becomes "_", so the
        /// result is "Foo_42". A hash code of 42 gets a "_" prefix for its leading digit and also
        /// gives "Foo_42".
        /// </summary>
        public string NameUniquified => $"{Name}{NormalizeIdentifierName(GetHashCode().ToInvariantString())}";
        public string NameNormalized => NormalizeIdentifierName(Name);
        public string NamespaceString => OwningFacade.NamespaceStrategy.BuildNamespace(this);

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise the name is trimmed and gets a "_"
        /// prefix if it starts with a digit, then every character outside ASCII letters and digits
        /// becomes "_". For example, " 3d model " becomes "_3d model" and then "_3d_model".
        /// </summary>
        private static string NormalizeIdentifierName(string? name)
        {
            var variable = name;
            if (!string.IsNullOrEmpty(variable))
            {
                variable = variable.Trim();

                if (_leadingNumberRegex.IsMatch(variable))
                {
                    variable = "_" + variable;
                }

                variable = _nonAlphaNumericRegex.Replace(variable, "_");
            }
            return variable;
        }

        #endregion

        #region Documentation

        public string Documentation
        {
            get => IntermediateObject.GetPropertyValue(nameof(Documentation), "");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Documentation), value.ToInvariantString());
        }

        #endregion

        #region Alias

        public string Alias
        {
            get => IntermediateObject.GetPropertyValue(nameof(Alias), "");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Alias), value.ToInvariantString());
        }

        #endregion

        #region IsLeaf

        public bool IsLeaf
        {
            get => IntermediateObject.GetPropertyValue(nameof(IsLeaf), false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsLeaf), value.ToInvariantString());
        }

        #endregion

        #region Visibility

        public VisibilityKinds Visibility
        {
            get => IntermediateObject.GetPropertyValue(nameof(Visibility), VisibilityKinds.Public);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Visibility), value.ToInvariantString());
        }

        #endregion

        #endregion

        public MyNamedElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
    }
}
