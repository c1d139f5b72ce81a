/*
 * Part of a converter that turns objects read through an IModelReader into UML conversion objects,
 * with shared regexes, type lists and helpers used across the partial class. Source objects are
 * classified by their EaTable name, directions and stereotypes become tags on the new object, and
 * source tag objects become IntermediateTagExt entries plus references to any repository object
 * their value names. Lookups for referenced types and tag values go through SourceRepository, so
 * it must be set before these helpers run. Type mismatches are recorded through the base class
 * error list rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ErrorHandling;
using NLog;
using AllUmlTypes = MelteBex.DataModels.MyUml.Uml2.AllUmlTypes;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        private static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Element type names for which cloning is skipped.
        /// </summary>
        private static readonly string[] doNotClone = {"Requirement", "DocumentReference", "Block", "NamingContext", "Gate", "SuppliedMaterial", 
            "AssemblyOccurence", "ConsumedMaterial", "Sensor", "Weight", "Feeder", "ActuatorWithSensor", "Requirement", "DocumentReference", 
            "Realization", "Reference", "Generalization", "ConnectorDecomposition" };

        /// <summary>
        /// The three UML types listed as having parts with ports.
        /// </summary>
        private static readonly AllUmlTypes[] typesWithPartWithPort =
        {
            AllUmlTypes.UmlComponent,
            AllUmlTypes.UmlNode,
            AllUmlTypes.UmlPackage
        };
        /// <summary>
        /// A line that does not start with '#', split at its first ';', e.g. "Move;Drive" gives
        /// "Move" and "Drive", while "#Move;Drive" does not match.
        /// </summary>
        private static readonly Regex BehaviorMapRegex = new Regex(@"^(?!#)(\S+?);(.*)$");
        /// <summary>
        /// Captures a leading run of hex groups each followed by a dot, e.g. "1.A.Send" yields
        /// number "1.A.".
        /// </summary>
        private static readonly Regex CommunicationsNameRegex = new Regex("(?<number>^([0-9A-Fa-f]+\\.)+)");
        /// <summary>
        /// Five underscore-separated fields, the fifth ending at the first ':', followed by the
        /// rest of the text.
        /// </summary>
        private static readonly Regex DecomposesConnectorRole1Regex = new Regex(@"^([^_]+)_([^_]+)_([^_]+)_([^_]+)_([^:]+):(.+)$");
        /// <summary>
        /// Finds each '#'-separated entry of the form key@value, e.g. "a@1#b@2" yields (a,1) and
        /// (b,2).
        /// </summary>
        private static readonly Regex Role1ListRegex = new Regex(@"(?<=^|#)([^@]+)@(.*?)(?=#|$)");
        private static readonly Regex DecomposesConnectoRole2Regex = new Regex(@"^([^_]+)_([^_]+)_([^_]+)_([^_]+)_([^:]+):(.+)$");
        private static readonly Regex Role2ListRegex = new Regex(@"(?<=^|#)([^@]+)@(.*?)(?=#|$)");
        /// <summary>
        /// Text with an optional fraction, e.g. "Idle:1/4" gives text "Idle", numerator 1 and
        /// denominator 4, and "Idle" alone leaves both numbers unmatched.
        /// </summary>
        public static readonly Regex TimelineStateRegex = new Regex(@"^(?<text>[^:]+)(:(?<numerator>\d+)/(?<denominator>\d+))?$");
        /// <summary>
        /// Matches "R@first@rest", capturing the part between the two '@' signs and everything
        /// after the second.
        /// </summary>
        private static readonly Regex ProjectProcessReferencesRegex = new Regex(@"^R@([^@]+)@(.+)$");
        /// <summary>
        /// Captures the two integers in text such as "Line2D[12, 34]"; the single space after each
        /// comma is required.
        /// </summary>
        private static readonly Regex Line2DRegex = new Regex(@"Line2D\[(\d+), (\d+)\]");
        private static readonly Regex Line3DRegex = new Regex(@"Line3D\[(\d+), (\d+), (\d+)\]");

        private static string ToType;
        private static readonly List<string> blackListForClone;

        private Func<EaTable, Func<ToUmlConversionData, bool>> conversionFilters;

        private const string SignalGuidPrefix = "SignalGUID=";

        public ConversionOptions Options
        {
            get { return options; }
            internal set { options = value; }
        }

        /// <summary>
        /// The default options use the assembly-qualified name of EA.Repository.Class for all three
        /// arguments.
        /// </summary>
        private ConversionOptions options =  new ConversionOptions(typeof(EA.Repository.Class).AssemblyQualifiedName, typeof(EA.Repository.Class).AssemblyQualifiedName, typeof(EA.Repository.Class).AssemblyQualifiedName);

        /// <summary>
        /// Parses a table name into EaTable by exact, case-sensitive name; a name that is not an
        /// EaTable member makes Enum.Parse throw, and null throws ArgumentNullException.
        /// </summary>
        private static Func<string?, EaTable> CheckEaTable = e => (EaTable) Enum.Parse(typeof (EaTable), e);

        public ToUmlConverter(IModelReader sourceRepository)
        {
            InitializeConversionFilters();
            SourceRepository = sourceRepository;
        }


        /// <summary>
        /// True for the attribute, connector, object, operation and operation-parameter tables,
        /// false for every other table; MetaInfo must hold a valid EaTable name or CheckEaTable
        /// throws.
        /// </summary>
        private bool ConvertStereotype(IIntermediateObject srcObject)
        {
            EaTable ea = CheckEaTable(srcObject.MetaInfo);

            return ea switch
            {
                EaTable.t_attribute => true,
                EaTable.t_connector => true,
                EaTable.t_object => true,
                EaTable.t_operation => true,
                EaTable.t_operationparams => true,
                _ => false
            };
        }

        /// <summary>
        /// The direction is forced when checkType is set and the direction property equals the
        /// compared literal, or when the first type reference resolves to a Trigger or Signal. A
        /// forced direction writes a fixed tag and skips the type check. Otherwise an empty
        /// direction does nothing, an unresolved type writes the direction as is, and a resolved
        /// type must have a matching property value or a TypeMismatchErrorInfo is recorded against
        /// the target and no tag is written.
        /// </summary>
        private void ApplyDirection(ToUmlConversionData data, IConversionObject target = null, bool checkType = false)
        {
            IntermediateReference typeReference = data.OutReferences.FirstOrDefault(IsTypeReference);
            string direction = data.Original.GetProperty("", "", null);
            if (target == null)
                target = data.New;

            IIntermediateObject referencedObject = null;
            if (typeReference != null)
                referencedObject = SourceRepository.GetObject(typeReference.Target);

            bool forceDirection = checkType && direction == "";
            if (!forceDirection && checkType && referencedObject != null)
            {
                AllEaTypes eaType = referencedObject.GetEaType();
                if (eaType == AllEaTypes.Trigger || eaType == AllEaTypes.Signal)
                    forceDirection = true;
            }

            if (forceDirection)
            {
                target.SetTag("", "", null);
                return;
            }
            if (string.IsNullOrEmpty(direction))
                return;
            if (referencedObject == null)
            {
                target.SetTag("", direction, null);
                return;
            }

            string typeName = referencedObject.GetPropertyValue("", "", "");
            if (direction != typeName)
                base.AddError(target.Identifier, new TypeMismatchErrorInfo(direction, typeName, typeReference.Target, Category.Error));
            else
                target.SetTag("", direction, null);
        }

        /// <summary>
        /// Records the stereotype in data.PrimaryStereotypes under the target's identifier,
        /// replacing any earlier entry, then applies it; a null or empty stereotype leaves both
        /// untouched.
        /// </summary>
        private void SetPrimaryStereotype(ToUmlConversionData data, string stereotype, IConversionObject target = null)
        {
            if (target == null)
                target = data.New;
            if (string.IsNullOrEmpty(stereotype))
                return;
            data.PrimaryStereotypes[target.Identifier] = stereotype;
            ApplyStereotype(target, stereotype);
        }

        private void CopyPropertyToTag(IIntermediateObject srcObject, ConversionObjectBuilder builder, string propertyName, string section)
        {
            // The tag name is a prefix joined with propertyName; a missing property falls back to
            // the default given to GetPropertyValue.
            builder.SetTag("" + propertyName, srcObject.GetPropertyValue(propertyName, section, ""), null);
        }

        /// <summary>
        /// Tags whose MetaInfo differs from ToType keep value and notes in separate properties; the
        /// others pack both into one content property that is split at a separator. In both cases
        /// the name comes from GetTagName with a property fallback, an empty value takes the notes,
        /// and a value that names an existing repository object also adds a reference from the
        /// builder.
        /// </summary>
        private void ConvertTags(IEnumerable<IIntermediateObject> tags, IntermediateObjectBuilder builder, List<IntermediateReference> references)
        {
            foreach (IIntermediateObject tag in tags)
            {
                Identifier tagId = tag.Identifier;
                string name = GetTagName(tagId);
                bool isMemo = false;

                // Tag stored with value and notes as separate properties.
                if (tag.MetaInfo != ToType)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        name = tag.GetPropertyValue("", "", null);
                        TraceTag(tagId.Id, name, builder);
                        if (name != null && name.Contains(""))
                            isMemo = true;
                    }

                    string notes = tag.GetPropertyValue("", "", "");
                    string value = tag.GetPropertyValue("", "", null);
                    if (value == "")
                    {
                        value = notes;
                        notes = "";
                    }
                    if (value != null && SourceRepository.GetObject((Identifier)value) != null)
                        references.Add(new IntermediateReference(builder.Identifier, (Identifier)value, ""));

                    IntermediateTagExt tagExt = IntermediateTagExt.Create(name, value, tagId.Id, null, notes, isMemo);
                    builder.AddTag(tagExt);
                }
                else
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        name = tag.GetPropertyValue("", "", null);
                        TraceTag(tagId.Id, name, builder);
                        if (name != null && name.Contains(""))
                            isMemo = true;
                    }

                    string content = tag.GetPropertyValue("", "", "");
                    string value;
                    string notes = "";
                    // With no separator the whole content is the value and the notes stay empty;
                    // otherwise the notes start after the separator with any repeated leading
                    // marker removed.
                    int separatorIndex = content.IndexOf("");
                    if (separatorIndex < 0)
                    {
                        value = content;
                    }
                    else
                    {
                        value = content.Substring(0, separatorIndex);
                        notes = content.Substring(separatorIndex + "".Length);
                        while (notes.StartsWith("", StringComparison.Ordinal))
                            notes = notes.Substring("".Length);
                    }

                    if (value == "")
                    {
                        value = notes;
                        notes = "";
                    }
                    if (value != null && SourceRepository.GetObject((Identifier)value) != null)
                        references.Add(new IntermediateReference(builder.Identifier, (Identifier)value, ""));

                    // Unlike the other branch, this passes an extra property of the tag into the
                    // fourth argument.
                    IntermediateTagExt tagExt = IntermediateTagExt.Create(name, value, tagId.Id, tag.GetPropertyValue("", "", null), notes, isMemo);
                    builder.AddTag(tagExt);
                }
            }
        }

        private static void TraceTag(string id, string name, IntermediateObjectBuilder builder)
        {
            // Ids of 19 characters or more are logged by their first 19 characters, e.g. a
            // 36-character id logs 19; shorter ids and a disabled trace level log nothing.
            if (logger.IsTraceEnabled && id.Length > 18)
            {
                string metaTag = builder.MetaInfo.GetInfoTag("");
                string shortId = id.Substring(0, 19);
                logger.Trace("", new object[] { shortId, metaTag, name, builder.Identifier });
            }
        }

        /// <summary>
        /// Each ';'-separated "x:y" pair is moved by subtracting the offsets, e.g. "100:50" with
        /// offsets 10 and 20 becomes 90 and 30. Items without exactly two ':' parts, such as an
        /// empty trailing item, are dropped, and a part that does not parse as a number counts as 0
        /// because TryParse leaves it at 0.
        /// </summary>
        private string ShiftCoordinates(string value, long offsetX, long offsetY)
        {
            List<string> parts = new List<string>();
            string[] items = value.Split(';', StringSplitOptions.None);
            foreach (string item in items)
            {
                string[] coordinates = item.Split(':', StringSplitOptions.None);
                if (coordinates.Length != 2)
                    continue;

                long.TryParse(coordinates[0], out long x);
                long.TryParse(coordinates[1], out long y);
                x -= offsetX;
                y -= offsetY;
                parts.Add(x.ToString() + "" + y.ToString() + "");
            }
            return string.Join("", parts);
        }
    }
}
