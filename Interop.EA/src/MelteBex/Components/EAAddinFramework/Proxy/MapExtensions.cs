using System;
using System.Collections.Generic;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Proxy.Pipe;


namespace MelteBex.Components.EAAddinFramework.Proxy
{
    /// <summary>
    /// Builds transfer collections from model items; these helpers never filter, sort or
    /// deduplicate.
    /// </summary>
    internal static class MapExtensions
    {
        /// <summary>
        /// Converts an IEnumerable`of T to a GuidCollection by using the provided 
        /// funktion uid which gets the uid and the funcion "type" gets the type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <param name="uid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static GuidCollection GetGuidCollection<T>(this IEnumerable<T> input, Func<T, string> uid, Func<T, ObjectType> type)
        {
            var guidcollection = new GuidCollection();

            // The input is enumerated once, lazily, and order and duplicates are kept; an empty
            // input gives an empty collection.
            foreach (var item in input)
            {
                // Both selectors run once per item, and an exception from either aborts the whole
                // conversion with no partial result.
                guidcollection.Items.Add(new GuidItem()
                { Guid = uid(item), ObjType = type(item) });
            }
            return guidcollection;
        }

        /// <summary>
        /// Converts an IEnumerable`of T to a IdCollection by using the provided 
        /// funktion uid which gets the uid  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static IdCollection GetIdCollection<T>(this IEnumerable<T> input, Func<T, int> id)
        {
            var idlist = new IdCollection();
            foreach (var item in input)
            {
                // Ids are added as returned, so repeated ids stay in the list.
                idlist.Ids.Add(id(item));
            }
            return idlist;
        }

        /// <summary>
        /// Converts an EA Type ( Package, Diagram, Element, Attribute, Method, Connector) to an
        /// EAObject
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ansopt"></param>
        /// <returns></returns>
        internal static EAObject EAtoPipe(this object input,AnswerOptions ansopt)
        {
            EAObject eaobject = new EAObject();

            // Only the first matching type is mapped; any other input, including null, yields an
            // EAObject with every member left unset.
            if (input is EA.Package package) eaobject.Package = package.ToPipe(ansopt);
            else if (input is EA.Diagram diagram) eaobject.Diagram = diagram.ToPipe(ansopt);
            else if (input is EA.Element element) eaobject.Element = element.ToPipe(ansopt);
            else if (input is EA.Attribute attribute) eaobject.Attribute = attribute.ToPipe();
            else if (input is EA.Method method) eaobject.Method = method.ToPipe();
            else if (input is EA.Connector connector) eaobject.Connector = connector.ToPipe();
           
            return eaobject;
        }
    }
}
