using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;

namespace MelteBex.DataModels.MyUml.Uml2.Templates;

[Class(true)]
public partial interface IMyTemplateableElement: IMyNamedElement
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'TemplateSignature'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Implementation(ImplementationType.OppositeAttribute, "TemplateSignature")]
        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature TemplateSignature { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'TemplateBindings'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true, IsDerived = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement> TemplateBindings { get; }
    #endregion
}
