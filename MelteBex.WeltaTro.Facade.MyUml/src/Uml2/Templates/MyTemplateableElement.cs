/*
 * Exposes a templateable named element. Template bindings come from its outgoing relations, and
 * the template signature is a stored reference.
 */
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates {
    class MyTemplateableElement : MyNamedElement, IMyTemplateableElement {
        #region Constructor
        public MyTemplateableElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Derived properties
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement> TemplateBindings {
            get {
                // The first set holds all outgoing template bindings, with no filter.
                IEnumerable<IMyTemplateBinding> a = Outgoings.OfType<IMyTemplateBinding>();
                // Template-binding connections count only when they carry at least one parameter
                // substitution. For example, with outgoings [binding, connection with 2
                // substitutions, connection with none], the result has two items.
                IEnumerable<MelteBex.DataModels.MyUml.Uml2.ICommonalities.ITemplateBindingConnection> b = Outgoings.OfType<MelteBex.DataModels.MyUml.Uml2.ICommonalities.ITemplateBindingConnection>()
                    .Where(binding => binding.ParameterSubstitutions.Any());
                // Union drops duplicates, so an item that is both a binding and a connection
                // appears once. Cast needs each item to be an IMyNamedElement; otherwise
                // enumeration fails.
                return a.Union(b).Cast<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>();
            }
        }
        #endregion

        #region associations
        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature TemplateSignature {
            get { return GetNullableSingleReference<IMyTemplateSignature>(WeltaTro.MetaData.DefaultPropertyNames.References.TEMPLATE_SIGNATURE.ToString()); }
            set { AddReference(WeltaTro.MetaData.DefaultPropertyNames.References.TEMPLATE_SIGNATURE.ToString(), value); }
        }
        #endregion
    }
}
