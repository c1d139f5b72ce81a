namespace MelteBex.DataModels.MyUml.DiagramInterchange
{
    using Uml2.Classes;
    using ReflectionAttributes = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    /// <summary>
    /// IMyGraphNode Class
    /// </summary>
    ///
    [ReflectionAttributes.Mapping(new[] { "ea_DiagramObject" })]
    [ReflectionAttributes.Class(isAbstract: true)]
    public interface IMyGraphNode : Uml2.Classes.IMyNamedElement, Uml2.Classes.IMyNamedElementExt, Uml2.ICommonalities.IConnectable
    {

        #region Methods and Properties

        /// <summary>
        /// Element ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Implementation(ReflectionAttributes.ImplementationType.Reference, "Represents")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Element { get; set; }

        /// <summary>
        /// Connection ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Implementation(ReflectionAttributes.ImplementationType.Reference, "VirtualendOf")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        Uml2.ICommonalities.IConnection Connection { get; set; }

        /// <summary>
        /// Bottom PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(0)]
        [ReflectionAttributes.Customize("RectBottom", null)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        long Bottom { get; set; }

        /// <summary>
        /// Left PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(0)]
        [ReflectionAttributes.Customize("RectLeft", null)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        long Left { get; set; }

        /// <summary>
        /// Right PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(0)]
        [ReflectionAttributes.Customize("RectRight", null)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        long Right { get; set; }

        /// <summary>
        /// Top PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(0)]
        [ReflectionAttributes.Customize("RectTop", null)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        long Top { get; set; }

        /// <summary>
        /// ZOrder PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(0)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        long ZOrder { get; set; }

        /// <summary>
        /// Hyperlink PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue("")]
        [ReflectionAttributes.Customize(null, null, Namespace = "MyUmlExt")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        string Hyperlink { get; set; }

        /// <summary>
        /// HyperlinkedElement ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true, IsReadOnly = true)]
        Uml2.Classes.IMyNamedElement HyperlinkedElement { get; }

        /// <summary>
        /// Image ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Implementation(ReflectionAttributes.ImplementationType.Reference, "Image")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        IMyClass Image { get; set; }

        #endregion
    }
}
