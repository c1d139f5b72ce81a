using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.DataModels.MyUml.Uml2.Templates;

public partial interface IMyTemplateParameterSubstitution: IMyNamedElement
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Formal'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.OppositeAttribute, "TemplateFormalParameter")]
        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateParameter Formal { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'TemplateBinding'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement TemplateBinding { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Actual'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.OppositeAttribute, "TemplateActualParameter")]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Actual { get; set; }
    #endregion
}
