using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.DataModels.MyUml.Uml2.Templates;

public partial interface IMyTemplateSignature: IMyNamedElement
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'OwnedParameters'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true, IsDerived = true)]
        [Implementation(ImplementationType.Manual)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateParameter> OwnedParameters { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'TemplatableElement'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Owner)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier TemplatableElement { get; set; }
    #endregion
}
