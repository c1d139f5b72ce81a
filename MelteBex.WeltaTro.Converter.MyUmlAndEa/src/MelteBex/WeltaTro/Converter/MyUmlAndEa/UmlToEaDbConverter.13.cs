/*
 * Turns a connection or relationship object into connector rows for the EA database. It follows
 * the object's FROM reference to a source object and reads that object's type, tagged values and
 * display properties. It may also follow the first TO reference to a target. These values are
 * packed into a properties string and handed to CreateChildElements. As an iterator, it does no
 * work until the result is enumerated, and it yields nothing when the FROM reference or its object
 * is missing.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// elementObject supplies the FROM and TO references; targetObject is only passed on as the
        /// parent argument of CreateChildElements.
        /// </summary>
        private IEnumerable<IIntermediateElement> VisitPWELTATRO_CONNECTIONORRALATIONSHIP(IIntermediateObject elementObject, IIntermediateObject targetObject)
        {
            // Only the first FROM reference is used and any others are ignored.
            var fromRef = SourceRepository.GetOutReferences(elementObject.Identifier, "FROM").FirstOrDefault();
            if (fromRef == null || fromRef.Target == null)
            {
                yield break;
            }

            var fromObject = SourceRepository.GetObject(fromRef.Target);
            if (fromObject == null)
            {
                yield break;
            }

            string fromType = fromObject.GetPropertyValue("type", "MyUmlDv", null);

            string name = fromObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter("EAID", "TaggedValue", "/"), "");
            string description = fromObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter("EADESC", "TaggedValue", "/"), "");
            string align = fromObject.GetPropertyValue("MyModel/EA/Pos/Align", "MyUmlDv", "");
            string stereotype = fromObject.GetPropertyValue("stereotype", "", string.Empty);
            string direction = fromObject.GetPropertyValue("Direction", "MyUmlDv", "");

            var toRefs = SourceRepository.GetOutReferences(elementObject.Identifier, "TO");
            // A missing TO reference is not an error: target stays null and the description can
            // stand in for it below.
            var toRefId = toRefs.Select(r => r.Target).FirstOrDefault();
            IIntermediateObject target = null;

            if (toRefId != null)
            {
                target = SourceRepository.GetObject(toRefId);
            }

            var columns = new List<string>();

            columns.Add("id=" + (string)fromObject.Identifier + ";");
            columns.Add("type=" + fromType + ";");
            columns.Add(",");

            // Optional keys are written only when their value is non-empty, so they are absent
            // rather than blank.
            if (!string.IsNullOrEmpty(stereotype))
            {
                columns.Add("stereotype=" + stereotype + ";");
            }

            if (!string.IsNullOrEmpty(direction))
            {
                columns.Add("direction=" + direction + ";");
            }

            if (!string.IsNullOrEmpty(align))
            {
                columns.Add("align=" + align + ";");
            }

            // The target's type takes precedence over the description, and with neither no target
            // key is written; for example, no target and description "X" gives "target=X;".
            if (target != null)
            {
                string targetType = target.GetPropertyValue("type", "MyUmlDv", null);
                columns.Add("target=" + targetType + ";");
            }
            else if (!string.IsNullOrEmpty(description))
            {
                columns.Add("target=" + description + ";");
            }

            // name is always written, even when its tag was empty.
            columns.Add("name=" + name + ";");

            // targetId appears only when a target object was found.
            if (target != null)
            {
                string targetId = target.Identifier.Id;
                columns.Add("targetId=" + targetId + ";");
            }

            string content = string.Format("<properties>{0}</properties>", string.Join("", columns));

            // The elements are yielded one by one in the order CreateChildElements returns them,
            // and name is also passed on to it.
            var childElements = CreateChildElements(targetObject, EaTable.t_connector, "t_connector", fromObject.Identifier.Id, "EAXML", content, "Connector", name);
            foreach (var childElement in childElements)
            {
                yield return childElement;
            }
        }
    }
}
