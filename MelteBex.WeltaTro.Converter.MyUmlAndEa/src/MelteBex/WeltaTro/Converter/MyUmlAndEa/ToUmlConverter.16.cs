/*
 * Turns two kinds of source text into intermediate elements for the UML conversion. Diagram
 * placement text is split by regex into per-diagram element bounds, and each set of bounds goes to
 * CreateDiagramObject. Association role text on typed intermediate objects becomes a composition
 * reference object and a container tree element, tied to each other and to logId by references.
 * Both methods are lazy iterators, so no parsing happens until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter:UmlTypeConverter<ToUmlConversionData>
    {
        private IEnumerable<IIntermediateElement> CreateFromDiagramPlacements(Identifier logId, string placements)
        {
            // Null or empty placement text yields no elements.
            if (string.IsNullOrEmpty(placements))
                yield break;

            foreach (var entry in PlacementPattern.Matches(placements).OfType<Match>().Select(ToPlacement))
            {
                var diagramId = entry.Key;
                foreach (var item in BoundsPattern.Matches(entry.Value).OfType<Match>().Select(ToBounds))
                {
                    // Coordinates start at 0, and a failed TryParse also writes 0, so a missing or
                    // malformed value ends up 0. Keys other than H, W, X and Y are ignored, and a
                    // repeated key overwrites the earlier one: X=10 followed by X=abc leaves x at
                    // 0.
                    long x = 0;
                    long y = 0;
                    long width = 0;
                    long height = 0;
                    foreach (var coordinate in item.Value)
                    {
                        switch (coordinate.Key)
                        {
                            case 'H':
                                long.TryParse(coordinate.Value, out height);
                                break;
                            case 'W':
                                long.TryParse(coordinate.Value, out width);
                                break;
                            case 'X':
                                long.TryParse(coordinate.Value, out x);
                                break;
                            case 'Y':
                                long.TryParse(coordinate.Value, out y);
                                break;
                        }
                    }

                    var elementId = item.Key;
                    // Entries missing a diagram id or an element id are skipped only after their
                    // coordinates have been parsed.
                    if (string.IsNullOrEmpty(diagramId) || string.IsNullOrEmpty(elementId))
                        continue;

                    foreach (var element in CreateDiagramObject(logId, (Identifier)elementId, (Identifier)diagramId, x, y, width, height))
                        yield return element;
                }
            }
        }

        private IEnumerable<IIntermediateElement> CreateFromObjects(Identifier logId, ICollection<IIntermediateObject> intermediateModel)
        {
            // Only objects whose meta info names a UML type are taken.
            foreach (var intermediateElement in intermediateModel.Where(intermediateObject => intermediateObject.MetaInfo.GetUmlType() != AllUmlTypes.None))
            {
                var roles = intermediateElement.GetPropertyValue("sourceRoles-target", "association", "");
                // Roles are separated by "!" or a newline, and empty pieces are dropped; each
                // piece is read as its own property string.
                var assoc = roles.Split(new string[] {"!", "\n"}, StringSplitOptions.RemoveEmptyEntries);
                foreach (var a in assoc)
                {
                    var p = new PropertyString(a);
                    // Only roles whose aggregation is exactly "none" go on; a role with no
                    // aggregation value gets "" and is skipped.
                    if (p.Get("aggregation", "") != "none")
                        continue;

                    var tid = p.Get("xmi.idref", "");
                    if (string.IsNullOrEmpty(tid))
                    {
                        // The fallback id is derived from this role's string and the owner id.
                        // Two idref-less roles on one owner therefore get distinct ids.
                        tid = GuidGenerator.GetGuid(
                            new[] {"none", a, intermediateElement.Identifier.Id});
                    }

                    var csb = new ConversionObjectBuilder((Identifier)tid, new MetaInfoBuilder(), Options);
                    csb.SetUmlType(AllUmlTypes.CompositionReference);
                    // The container's id is derived from tid, so each composition object gets a
                    // container id of its own.
                    var acd = new ConversionObjectBuilder((Identifier)GuidGenerator.GetGuid(new[] {"ContainerTreeElement", tid}), new MetaInfoBuilder(), Options);
                    acd.SetUmlType(AllUmlTypes.ContainerTreeElement);

                    var n = p.Get("name", "");
                    var cont = p.Get("composed", "");
                    // The composition link is emitted only when the role names a composing
                    // element, and it points from the container to that element.
                    if (!string.IsNullOrEmpty(cont))
                    {
                        yield return new IntermediateReference(acd.Identifier, (Identifier)cont, "composition");
                    }

                    var ct = p.Get("compositionType", "");
                    var isOrdered = p.Get("isOrdered", "");
                    var mult = p.Get("multiplicity", "");
                    var upper = p.Get("upperValue", "");
                    var stereotype = p.Get("stereotype", "");

                    csb.SetProperty("name", n);
                    // The multiplicity text is stored as lowerValue, while upperValue is set under
                    // a "value" sub-key.
                    csb.SetProperty("lowerValue", mult);
                    csb.SetProperty("upperValue", "value", upper);
                    csb.SetTag("compositionType", ct, null);
                    csb.SetTag("stereotype", stereotype, null);
                    csb.SetProperty("isOrdered", isOrdered);
                    csb.SetProperty("visibility", VisibilityKinds.Public.ToString());

                    // The two objects come before the references between them; any composition
                    // link was already emitted earlier.
                    yield return acd.Object;
                    yield return csb.Object;

                    // The container is linked both ways with logId ("element" and "source") and
                    // both ways with the composition object ("source" and "target").
                    yield return new IntermediateReference(logId, acd.Identifier, "element");
                    yield return new IntermediateReference(acd.Identifier, logId, "source");
                    yield return new IntermediateReference(csb.Identifier, acd.Identifier, "source");
                    yield return new IntermediateReference(acd.Identifier, csb.Identifier, "target");
                }
            }
        }
    }
}
