/*
 * Converts objects read from a model reader into intermediate elements, together with the helpers
 * that conversion uses. GetElements looks up the source object by identifier and hands it to
 * TransferIntermediateObject. The helpers turn a diagram type string into a DiagramKind info tag,
 * optionally swap identifiers for generated GUIDs, find a profile owner's id, and build references
 * from property values, recording an error when a value is empty. They also turn position and line
 * point strings into numbers with the vertical axis flipped. The transcoding flag is set once in
 * the constructor and read by GetNewIdentifierBasedOnOld.
 */
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using System;
using System.Linq;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.NoMagicXmi;

using MelteBex.WeltaTro.Converter.MyUmlAndNmXmi.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi
{
    /// <summary>
    /// Converter 
    /// </summary>
    public partial class ToUmlConverter : ConverterBase
    {
        private const string trueString = "true";
        private readonly bool _transcodeIdentifiers;
        private bool _TranscodeIdentifiers => _transcodeIdentifiers;
        public ToUmlConverter(IModelReader sourceRepository, bool transcodeIdentifiers = false) : base()
        {
            this.SourceRepository = sourceRepository;
            this._transcodeIdentifiers = transcodeIdentifiers;
        }

        #region Logger
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        public override IEnumerable<Contracts.IIntermediateElement> GetElements(Identifier identifier)
        {
            IIntermediateObject intermediateObject = SourceRepository.GetObject(identifier);

            // An unknown identifier yields an empty sequence rather than null, so callers can
            // enumerate the result without checking.
            if (intermediateObject == null)
            {
                return Enumerable.Empty<IIntermediateElement>();
            }

            return this.TransferIntermediateObject(intermediateObject);
        }

        private void AddDi(IntermediateObjectBuilder newMyUmlObject, IntermediateObjectBuilder sourceObject)
        {
            DataModels.MyUml.DiagramInterchange.DiagramTypes diagramType = default(DataModels.MyUml.DiagramInterchange.DiagramTypes);

            // If the property is empty, the enum parse below fails, no Viewpoint is written and
            // the kind falls back to Statechart.
            string type = sourceObject.GetPropertyValue("type", "type", string.Empty);
            // These two replacements run before the parse, so that the remaining text can match a
            // DiagramTypes member name.
            type = type.Replace("class=\"Modelica", "");
            type = type.Replace("Sysml", "Mms");

            // The parse ignores case. The "enumeration=\"" prefix is removed only for this parse,
            // so the Viewpoint tag below still contains it if it was present.
            if (Enum.TryParse(type.Replace("enumeration=\"", ""), true, out diagramType))
            {
                newMyUmlObject.MetaInfo.AddOrUpdateInfoTag("DiagramKind", (diagramType.ToInvariantString()));
                return;
            }

            // Fallback case: text starting with "StructureDiagram" becomes CompositeStructure and
            // keeps its full text as the Viewpoint tag. Any other unparsed text becomes Statechart
            // with no Viewpoint.
            var isStructureDiagram = type.StartsWith("StructureDiagram");
            newMyUmlObject.MetaInfo.AddOrUpdateInfoTag("DiagramKind",
                (isStructureDiagram ? DiagramTypes.CompositeStructure : DiagramTypes.Statechart).ToInvariantString());

            if (isStructureDiagram)
            {
                newMyUmlObject.AddOrUpdateTag("Viewpoint", type);
            }
        }

        private Identifier GetNewIdentifierBasedOnOld(Identifier Identifier)
        {
            if (_TranscodeIdentifiers)
            {
                // Ids that carry this prefix are returned unchanged. Any other id is replaced by
                // the GUID that GuidGenerator produces for it.
                if (Identifier.Id.StartsWith("_17_0_2_") == false)
                {
                    return (Identifier)GuidGenerator.GetGuid(Identifier.Id);
                }
                else
                {
                    return Identifier;
                }
            }
            else
            {
                return Identifier;
            }
        }
        /// <summary>
        /// Get the owner of that object.
        /// </summary>
        private string GetOwner(Identifier objectId)
        {
            // Returns the owner's xmi:id value only when the owner is a Profile. A missing owner
            // or any other owner type gives null.
            var owner = SourceRepository.GetObject(SourceRepository.GetOwner(objectId));
            if (owner != null && owner.GetNmXmiType() == AllNmXmiTypes.Profile)
            {
                return owner.GetPropertyValue("xmi:id", "Value", null);
            }
            return null;
        }

        private IntermediateReference GetReference(
            Identifier Source,
            IReadOnlyIntermediateObject newMyUmlObject,
            string PropertyName, 
            string groupName,
            bool tryFixEmptyReferences = false)
        {
            var referenceId = newMyUmlObject.GetPropertyValue(PropertyName, "Value", null);

            // Empty or whitespace values return null. The error is recorded only when
            // tryFixEmptyReferences is false, so callers that repair empty references get null
            // without an error.
            if (referenceId == null || string.IsNullOrWhiteSpace(referenceId))
            {
                if (tryFixEmptyReferences == false)
                {
                    this.AddError(Source, new ReferenceNotSetErrorInfo(groupName, PropertyName, ErrorCode.NmXmi | ErrorCode.Converter));
                }
                // This is a user error and should be communicated to the caller
            }
            else
            {
                // The reference runs from Source to the id stored in the property's Value.
                return new IntermediateReference(Source, Identifier.Create(referenceId), groupName);
            }

            return null;
        }

        private IntermediateObjectBuilder GetNewIntermediateObjectFromOldIntermediate(Identifier identifier)
        {
            // Nothing is copied from an existing object; the builder starts empty with the given
            // identifier.
            var newMyUmlObject = new IntermediateObjectBuilder(identifier);

            return newMyUmlObject;
        }

        /// <summary>
        /// Filter the position points from a z point.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void GetPositionPoints(string position, out long x, out long y, out long width, out long height)
        {
            var parts = default(string[]);
            x = default(long);
            y = 0;
            width = 0;
            height = 0;

            // Commas and semicolons both separate values. With fewer than four parts, every output
            // stays 0, and unparsable parts also give 0. For example, "10,20,30,40" gives x=10,
            // y=-20, width=30, height=40.
            parts = position.Split(new[] { ',', ';' });

            if (parts.Length > 3)
            {
                long.TryParse(parts[0], out x);
                long.TryParse(parts[1], out y);
                long.TryParse(parts[2], out width);
                long.TryParse(parts[3], out height);
            }

            // The vertical axis is flipped even when parsing was skipped, which leaves y at 0.
            y = -y;
        }

        /// <summary>
        /// Filters a line points from a given z point.
        /// </summary>
        /// <param name="linePoints"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <returns></returns>
        private string GetLinePoints(string linePoints, long offsetX, long offsetY)
        {
            var points = default(System.Collections.Generic.List<string>);

            points = new System.Collections.Generic.List<string>();

            var pairs = linePoints.Split(';');

            foreach (var pair in pairs)
            {
                var coordinates = pair.Split(',');
                // Pieces that do not split into exactly two values are skipped, such as the empty
                // text after a trailing ';'.
                if (coordinates.Length != 2)
                {
                    continue;
                }

                long dx;
                long dy;

                long.TryParse(coordinates[0], out dx);
                long.TryParse(coordinates[1], out dy);
                
                // Example: the pair "50,30" with offsets 10 and 5 gives dx=40 and dy=-30-5=-35,
                // producing "40,-35;".
                dx -= offsetX;
                
                dy = -dy;
                dy -= offsetY;

                points.Add(dx.ToString() + "," + dy.ToString() + ";");
            }

            // After reversing, the first and last entries are dropped, which removes both
            // endpoints. Example: A;B;C becomes "B;". With fewer than three valid pairs the result
            // is empty, and a non-empty result ends with ';'.
            points.Reverse();

            return string.Join("", points.Skip(1).Take(points.Count - 2));
        }
    }
}
