namespace MelteBex.DataModels.MyUml.DiagramInterchange
{
    using ReflectionAttributes = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    /// <summary>
    /// IMyDiagram Class
    /// </summary>
    ///
    [ReflectionAttributes.Mapping(new[] { "ea_Diagram" })]
    [ReflectionAttributes.Class(isAbstract: true)]
    public interface IMyDiagram : Uml2.Classes.IMyNamedElement, Uml2.Classes.IMyNamedElementExt, Uml2.ICommonalities.IConnectable
    {

        #region Methods and Properties

        /// <summary>
        /// DiagramType PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        DiagramTypes DiagramType { get; set; }

        /// <summary>
        /// Cx PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(800)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        int Cx { get; set; }

        /// <summary>
        /// Cy PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(1100)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        int Cy { get; set; }

        /// <summary>
        /// Scale PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(100)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        long Scale { get; set; }

        /// <summary>
        /// Orientation PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue("None")]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        DiagramOrientationKinds Orientation { get; set; }

        /// <summary>
        /// IsLocked PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(false)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool IsLocked { get; set; }

        /// <summary>
        /// HighlightImports PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(false)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool HighlightImports { get; set; }

        /// <summary>
        /// ShowDetails PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(true)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool ShowDetails { get; set; }

        /// <summary>
        /// ShowPackageContents PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(true)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool ShowPackageContents { get; set; }

        /// <summary>
        /// ShowPrivate PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(true)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool ShowPrivate { get; set; }

        /// <summary>
        /// ShowProtected PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(true)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool ShowProtected { get; set; }

        /// <summary>
        /// ShowPublic PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.DefaultValue(true)]
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        bool ShowPublic { get; set; }

        /// <summary>
        /// GraphNodes ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Implementation(ReflectionAttributes.ImplementationType.Collection)]
        [ReflectionAttributes.Constraint(
            LowerBound = uint.MinValue,
            UpperBound = uint.MaxValue,
            IsReadOnly = true,
            IsDerived = true)]
        System.Collections.Generic.IEnumerable<IMyGraphNode> GraphNodes { get; }

        /// <summary>
        /// GraphEdges ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Implementation(ReflectionAttributes.ImplementationType.Collection)]
        [ReflectionAttributes.Constraint(
            LowerBound = uint.MinValue,
            UpperBound = uint.MaxValue,
            IsReadOnly = true,
            IsDerived = true)]
        System.Collections.Generic.IEnumerable<IMyGraphEdge> GraphEdges { get; }

        #endregion
    }
}
