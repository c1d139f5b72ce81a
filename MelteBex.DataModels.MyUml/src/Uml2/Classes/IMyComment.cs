/*
 * Declares a comment as a named element with a text body and a set of annotated elements. Because
 * the set is read-only, it is changed through explicit add and remove methods.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    using MelteBex.DataModels.WeltaTro.MetaData;
    
    public interface IMyComment : IMyNamedElement
    {
        /// <summary>
        /// Body is marked DefinitionIgnore. It is optional (0..1), so null is allowed.
        /// </summary>
        [DefinitionIgnore]
        [Constraint(LowerBound=0, UpperBound = 1)]
        string Body { get; set; }

        [Implementation(ImplementationType.Operation, "AnnotatedElement")]
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyUmlElement> AnnotatedElements { get; }

        /// <summary>
        /// AnnotatedElements has no setter, so these two methods are the way to change its
        /// contents.
        /// </summary>
        void AddAnnotatedElement(IMyUmlElement element);
        void RemoveAnnotatedElement(IMyUmlElement element);
    }
}
