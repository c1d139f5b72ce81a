/*
 * Declares the base that the document's memberships, imports, redefinitions, subsettings and
 * conjugations extend. Elements are tied together through Source, Target and the derived
 * RelatedElement, with optional settable links back to an owning element and forward to owned
 * ones. LibraryNamespace returns a namespace and Path returns a string.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRelationship : IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMySysMLElement> RelatedElement { get;}

        /// <summary>
        /// Target and Source carry Delegate implementation metadata that names the property itself.
        /// Subtypes such as IMySpecialization redefine them as single typed ends.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue)]
        [Implementation(UmlImplementationType.Delegate, "Target")]
        IEnumerable<IMySysMLElement> Target { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue)]
        [Implementation(UmlImplementationType.Delegate, "Source")]
        IEnumerable<IMySysMLElement> Source { get;}

        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMySysMLElement OwningRelatedElement { get; set;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue)]
        IEnumerable<IMySysMLElement> OwnedRelatedElement { get; set;}

        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsImplied { get; set;}
        IMyNamespace LibraryNamespace();
        string Path();
    }
}
