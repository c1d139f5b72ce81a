/*
 * Exposes a UML template binding as a relationship over an intermediate object. The bound element
 * is a stored reference, and substitutions are owned elements filtered by type. The template
 * signature is reached through the TEMPLATE_SIGNATURE reference, which must resolve to a
 * classifier.
 */
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates {
    class MyTemplateBinding : MyRelationship, IMyTemplateBinding {
        #region Constructor
        public MyTemplateBinding(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.TemplateBinding;
            }
        }
        #endregion Basic

        #region Derived
        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature TemplateSignature {
            // The TEMPLATE_SIGNATURE reference is read as a named element and cast to a
            // classifier, and that classifier's own TemplateSignature is returned. The result is
            // null when there is no reference or when the target is not a classifier.
            get { return (this.GetNullableSingleReference<IMyNamedElement>(WeltaTro.MetaData.DefaultPropertyNames.References.TEMPLATE_SIGNATURE.ToString()) as IMyClassifier)?.TemplateSignature; }
            // Writing does not change this binding's reference; it sets the signature on the
            // referenced classifier. When that classifier is missing, nothing happens.
            set { (this.GetNullableSingleReference<IMyNamedElement>(WeltaTro.MetaData.DefaultPropertyNames.References.TEMPLATE_SIGNATURE.ToString()) as IMyClassifier)?.TemplateSignature = value; }
        }
        #endregion

        #region associations
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier BoundElement {
            get { return GetNullableSingleReference<MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier>(WeltaTro.MetaData.DefaultPropertyNames.References.BOUND_ELEMENT.ToString()); }
            set { AddReference(WeltaTro.MetaData.DefaultPropertyNames.References.BOUND_ELEMENT.ToString(), value); }
        }

        /// <summary>
        /// Only owned elements that implement IMyTemplateParameterSubstitution are returned. The
        /// sequence is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions {
            get {
                return this.OwnedElements.OfType<IMyTemplateParameterSubstitution>();
            }
        }
        #endregion
    }
}
