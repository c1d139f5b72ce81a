using System;
using GuidItem = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.GuidItem;

namespace MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe
{
    public static partial class ConverterExtensions
    {
        /// <summary>
        /// GUID and type of an EA object, without its id; an object of any other kind gives an empty
        /// GuidItem. With callUpdate the object is saved after its identity has been read.
        /// </summary>
        public static GuidItem EAToGuidItem(this object obj, bool callUpdate = false)
        {
            var result = new GuidItem();
            Func<bool> update = null;
            switch (obj)
            {
                case EA.Attribute a: result.Guid = a.AttributeGUID; result.ObjType = a.ObjectType.ToPipe(); update = a.Update; break;
                case EA.Connector c: result.Guid = c.ConnectorGUID; result.ObjType = c.ObjectType.ToPipe(); update = c.Update; break;
                case EA.Diagram d: result.Guid = d.DiagramGUID; result.ObjType = d.ObjectType.ToPipe(); update = d.Update; break;
                case EA.Element e: result.Guid = e.ElementGUID; result.ObjType = e.ObjectType.ToPipe(); update = e.Update; break;
                case EA.Method m: result.Guid = m.MethodGUID; result.ObjType = m.ObjectType.ToPipe(); update = m.Update; break;
                case EA.Package p: result.Guid = p.PackageGUID; result.ObjType = p.ObjectType.ToPipe(); update = p.Update; break;
                case EA.Parameter p: result.Guid = p.ParameterGUID; result.ObjType = p.ObjectType.ToPipe(); update = p.Update; break;
                case EA.TaggedValue t: result.Guid = t.PropertyGUID; result.ObjType = t.ObjectType.ToPipe(); update = t.Update; break;
                case EA.AttributeTag t: result.Guid = t.TagGUID; result.ObjType = t.ObjectType.ToPipe(); update = t.Update; break;
                case EA.MethodTag t: result.Guid = t.TagGUID; result.ObjType = t.ObjectType.ToPipe(); update = t.Update; break;
                case EA.ConnectorTag t: result.Guid = t.TagGUID; result.ObjType = t.ObjectType.ToPipe(); update = t.Update; break;
            }
            if (callUpdate)
                update?.Invoke();
            return result;
        }
    }

    /// <summary>A value with its position, as ConverterExtensions.Update pairs collection entries with their index.</summary>
    internal sealed class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second) { First = first; Second = second; }
        public TFirst First { get; }
        public TSecond Second { get; }
    }
}
