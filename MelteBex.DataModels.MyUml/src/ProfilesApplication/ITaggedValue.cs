namespace MelteBex.DataModels.MyUml.ProfilesApplication
{
    using Uml2.Classes;
    using ReflectionAttributes = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    /// <summary>
    /// ITaggedValue Class
    /// </summary>
    ///
    [ReflectionAttributes.Class(isAbstract: true)]
    public interface ITaggedValue
    {

        #region Methods and Properties

        /// <summary>
        /// Name PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        string Name { get; }

        /// <summary>
        /// Value PropertyName
        /// </summary>
        ///
        string Value { get; set; }

        /// <summary>
        /// Documentation PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        string Documentation { get; }

        /// <summary>
        /// Id PropertyName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        string Id { get; }

        /// <summary>
        /// Tag ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        IMyProperty Tag { get; }

        /// <summary>
        /// Stereotype ImplementedReferenceName
        /// </summary>
        ///
        [ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype Stereotype { get; }

        #endregion
    }
}
