namespace MelteBex.DataModels.MyUml.DiagramInterchange
{
    using ReflectionAttributes = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    /// <summary>
    /// IMyGraphEdge Class
    /// </summary>
    ///
    [ReflectionAttributes.Mapping(new[] { "ea_DiagramLink" })]
    [ReflectionAttributes.Class(isAbstract: true)]
    public interface IMyGraphEdge : Uml2.Classes.IMyNamedElement, Uml2.Classes.IMyNamedElementExt, Uml2.ICommonalities.IConnectable
    {

        #region Methods and Properties

        /// <summary>
        /// Element ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Implementation(ReflectionAttributes.ImplementationType.Reference, "Represents")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        Uml2.Classes.IMyNamedElement Element { get; set; }

        /// <summary>
        /// IsHidden PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(false)]
        [ReflectionAttributes.Customize(null, null, Namespace = "MyUmlExt")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsHidden { get; set; }

        /// <summary>
        /// WayPoints PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(
            LowerBound = uint.MinValue,
            UpperBound = uint.MaxValue,
            IsReadOnly = true,
            IsDerived = true)]
        System.Collections.Generic.IEnumerable<System.Collections.Generic.ICollection<double>> WayPoints { get; }

        #endregion
    }
}
