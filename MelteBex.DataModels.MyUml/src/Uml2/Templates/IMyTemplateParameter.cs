using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.DataModels.MyUml.Uml2.Templates;

public partial interface IMyTemplateParameter: IMyNamedElement
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Default'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Implementation(ImplementationType.OppositeAttribute, "TemplateDefault")]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Default { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Signature'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Owner)]
        public MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature Signature { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'ParameteredElement'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier ParameteredElement { get; set; }
    #endregion
}
