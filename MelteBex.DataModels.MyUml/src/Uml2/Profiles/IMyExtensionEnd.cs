using System;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.Profiles;

public partial interface IMyExtensionEnd: IMyProperty, IMyDeploymentTarget, IMyConnectableElement
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Type'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.OppositeAttribute, "Type")]
        public IMyStereotype Type { get; set; }
    #endregion
}
