/*
 * Exposes a UML template parameter. The signature it belongs to is its Owner, and the parametered
 * element is read through that signature. The default value is a stored reference.
 */
using System;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;

using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates {
    class MyTemplateParameter : MyNamedElement, IMyTemplateParameter {
        #region Constructor
        public MyTemplateParameter(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.TemplateParameter;
            }
        }

        #endregion

        #region associations
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Default {
            get { return GetNullableSingleReference<IMyNamedElement>(WeltaTro.MetaData.DefaultPropertyNames.References.DEFAULT_PARAMETER.ToString()); }
            // After the DEFAULT_PARAMETER reference is set, the matching tagged value is removed,
            // so the default is held only as a reference.
            set { AddReference(WeltaTro.MetaData.DefaultPropertyNames.References.DEFAULT_PARAMETER.ToString(), value);
                RemoveTaggedValue(WeltaTro.MetaData.DefaultPropertyNames.TaggedValues.DEFAULT_PARAMETER.ToString());
            }
        }

        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature Signature {
            get { return this.Owner as IMyTemplateSignature; }
            // A null value throws before Owner is touched, so a parameter cannot be detached
            // through this setter.
            set {
                if (value == null)
                    throw new ArgumentNullException();

                this.Owner = value;
            }
        }

        /// <summary>
        /// Delegates to the owning signature's TemplatableElement. Both get and set do nothing when
        /// the owner is not a signature. For a MyTemplateSignature owner, the set re-parents the
        /// signature and throws on null.
        /// </summary>
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier ParameteredElement {
            get { return (this.Owner as IMyTemplateSignature)?.TemplatableElement; }
            set { (this.Owner as IMyTemplateSignature)?.TemplatableElement = value; }
        }
        #endregion
    }
}
