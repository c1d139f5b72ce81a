/*
 * Exposes a UML template parameter substitution. The owning binding is its Owner, and the formal
 * parameter and actual element are stored references. Each reference setter also drops the tagged
 * value of the same kind, so the reference is the only form that remains.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates {
    class MyTemplateParameterSubstitution : MyNamedElement, IMyTemplateParameterSubstitution {
        #region Constructor
        public MyTemplateParameterSubstitution(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.TemplateParameterSubstitution;
            }
        }

        #endregion

        #region associations

        /// <summary>
        /// The getter casts Owner to a named element, so any named owner is returned. The setter
        /// assigns Owner directly with no null check, unlike MyTemplateParameter.Signature.
        /// </summary>
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement TemplateBinding {
            get { return this.Owner as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement; }
            set { this.Owner = value; }
        }

        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateParameter Formal {
            get { return GetNullableSingleReference<IMyTemplateParameter>(WeltaTro.MetaData.DefaultPropertyNames.References.FORMAL.ToString()); }
            // The FORMAL reference is set first, then the FORMAL tagged value is removed.
            set { AddReference(WeltaTro.MetaData.DefaultPropertyNames.References.FORMAL.ToString(), value);
                RemoveTaggedValue(WeltaTro.MetaData.DefaultPropertyNames.TaggedValues.FORMAL.ToString());
            }
        }

        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Actual {
            get { return GetNullableSingleReference<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>(WeltaTro.MetaData.DefaultPropertyNames.References.ACTUAL.ToString()); }
            // Follows the same pattern as Formal: the ACTUAL reference is set, and the ACTUAL
            // tagged value is removed.
            set { AddReference(WeltaTro.MetaData.DefaultPropertyNames.References.ACTUAL.ToString(), value);
                RemoveTaggedValue(WeltaTro.MetaData.DefaultPropertyNames.TaggedValues.ACTUAL.ToString());
            }
        }
        #endregion
    }
}
