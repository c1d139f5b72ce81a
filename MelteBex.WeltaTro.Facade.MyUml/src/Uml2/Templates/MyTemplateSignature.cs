/*
 * Exposes a UML template signature. Its parameters are owned elements of parameter type, and the
 * templatable element is its Owner. MyTemplateParameter.ParameteredElement reads and writes
 * through this Owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates {
    class MyTemplateSignature : MyNamedElement, IMyTemplateSignature {
        #region Constructor
        public MyTemplateSignature(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.TemplateSignature;
            }
        }

        #endregion

        #region Derived
        /// <summary>
        /// Lists only owned elements that are template parameters. The list is evaluated again on
        /// each enumeration.
        /// </summary>
        public IEnumerable<IMyTemplateParameter> OwnedParameters {
            get {
                return this.OwnedElements.OfType<IMyTemplateParameter>();
            }
        }

        #endregion

        #region associations
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier TemplatableElement {
            get { return this.Owner as MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier; }
            // A null value throws, so a signature keeps an owner once one is set through this
            // setter.
            set {
                if (value == null)
                    throw new ArgumentNullException();

                this.Owner = value;
            }
        }
        #endregion
    }
}
