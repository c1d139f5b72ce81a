using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml
{
    /// <summary>Extension forms of the built-in model queries used by the facade classes.</summary>
    internal static class QueryExtensions
    {
        public static T? GetFirstAncestorOfType<T>(this IModelObject element) where T : IModelObject
            => OwnershipQueries.GetFirstAncestorOfType<T>(element);

        public static IEnumerable<IMyActivityEdge> GetActivityEdges(this IMyStructuredActivityNode activityNode)
            => ElementsQueries.GetActivityEdges(activityNode);

        public static IEnumerable<IMyParameter> GetOwnedParameters(this IMyUmlElement owner)
            => ElementsQueries.GetOwnedParameters(owner);

        /// <summary>Text that names no member of <typeparamref name="T"/> gives its default.</summary>
        public static T ToEnum<T>(this string value) where T : struct, Enum
            => value.ToEnum(default(T));
    }
}
