/*
 * Builds the shared static lookup data for the converter's other members, then turns an element's
 * template-parameter property strings into UML template objects. The static constructor runs once
 * per type and fills the enum parser, the logger, the fixed name and type lists and the compiled
 * regexes that the other methods read. Convert_TemplateableElement creates one synthetic template
 * signature and one template parameter for each formal entry. It collects every link in a local
 * list and adds all objects to the return before any reference. Two small lookup helpers read the
 * source repository, and two private holder classes carry grouped values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.Extensions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Extensions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.EaToMyUml;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using NLog;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    /// <summary>
    /// This class implements the conversion from a <see cref="EaModel"/> to a <see cref="MyUmlModel"/>.
    /// An instance of this class can be further configured with <see cref="Options"/>.
    /// </summary>
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        static ToUmlConverter()
        {
            // The EaTable parser is built once here and shared by every instance.
            fsl = EnumMethodBuider.GetFastEnumParser<EaTable>(default(EaTable));
            fsm = NLog.LogManager.GetCurrentClassLogger();
            fsn = new string[] {
                "Hyperlink", "Notes", "Persons", "SupportingDocument"
            };
            fso = new AllUmlTypes[] {
                AllUmlTypes.k_Class,
                AllUmlTypes.k_Lifeline,
                AllUmlTypes.k_InteractionFragment,
                AllUmlTypes.k_Action, AllUmlTypes.k_MessageEnd, AllUmlTypes.k_Gate,
                AllUmlTypes.k_TimeConstraint
            };
            // Captures the text after "cite:" lazily up to the first closing bracket, so
            // "[cite:a][cite:b]" yields two matches, "a" and "b".
            fsp = new Regex(@"\[cite:(.+?)\]", RegexOptions.Compiled);
            // Anchored at both ends: left must be "1" or "1..1", then any two characters, then
            // right is n, *, a number or a range such as "0..*"; for "1..*" left is "1" and right
            // is "*".
            fsq = new Regex(@"^(?<left>[1](\.\.[1])?)..(?<right>n|[*]|([0-9]+)(\.\.(n|[*]|([0-9]+)))?)$", RegexOptions.Compiled);
            // Lazily captures the content of each brace pair, including newlines, so "{a}{b}"
            // gives two matches, not one.
            fsr = new Regex(@"[{]((.|\n)*?)[}]", RegexOptions.Compiled);
            // Matches an 8-4-4-4-12 group of digits and uppercase letters, optionally followed at
            // once by a braced block captured in group 3.
            fss = new Regex(@"([0-9A-Z]{8}[-](?:[0-9A-Z]{4}[-]){3}[0-9A-Z]{12})([{]((.|\n)*?)[}])?", RegexOptions.Compiled);
            // Each match is one key=value pair; the value may span lines and ends at the next
            // semicolon or at the end of the text.
            fst = new Regex("(.+?)[=]((.|\n)*?)(;|(?=$))", RegexOptions.Compiled);
            // Only the first pair at the start of the text matches, and its key may not contain
            // ';', '|' or '='.
            fsu = new Regex(@"^([^;|=]*)=((.|\n)*?)(?=($|;))", RegexOptions.Compiled);
            // Either '~' or the \x06 control character acts as the separator, and the named groups
            // from, edge and final pull out the parts.
            TimelineStateRegex = new Regex("[^~\x06]*[~\x06](?<from>[^{}=&?~\x06]+)(=(?<edge>[^={}&!~\x06]+))?([~\x06](?<final>[&?!]))?", RegexOptions.Compiled);
            // fsv only detects a <<key:value>> marker; fsw below has the same shape but exposes
            // the key and value groups.
            fsv = new Regex(@"<<[^<>]+?[:][^<>]+?>>", RegexOptions.Compiled);
            fsw = new Regex(@"<<(?<key>[^<>]+?)[:](?<value>[^<>]+?)>>", RegexOptions.Compiled);
            fsx = new Regex("", RegexOptions.Compiled);
            fsy = EaTable.t_object.ToInvariantString();
            // Holds the invariant names of the sequence and timing diagram types.
            fta = new List<string>() {
                DiagramTypes.Sequence.ToInvariantString(),
                DiagramTypes.Timing.ToInvariantString()
            };
        }

        /// <summary>
        /// Converts the template parameters of an element into a template signature with its formal template parameters
        /// and adds them, together with their references, to the return.
        /// </summary>
        /// <returns> Always true. </returns>
        protected override bool Convert_TemplateableElement(ToUmlConversionData data)
        {
            MetaInfoBuilder metaTpEBuilder;
            ConversionObjectBuilder tpBuilder = default(ConversionObjectBuilder);

            // Nothing is added to the return when the element has no template parameters or its
            // original object is already virtual.
            if (data.TemplateParameters.Count == 0 || VirtualObjects.IsFlagged(data.Original.Object.MetaInfo)) { return true; }

            List<IntermediateReference> tpReferences = new List<IntermediateReference>();

            MetaInfoBuilder metaTsBuilder = new MetaInfoBuilder();
            // The signature id comes from the path name and the element id, not from the parameter
            // strings, so it ties to the element.
            string signatureId = GuidGenerator.GetGuid(PropertyPath.ownedTemplateSignature, data.Identifier.Id);
            ConversionObjectBuilder tsBuilder = new ConversionObjectBuilder((Identifier)signatureId, metaTsBuilder, this.Options);
            // The signature gets the template_parameter link here and the element the
            // ownedTemplateSignature link below, giving one reference each way.
            tpReferences.AddReference(tsBuilder.Identifier, data.Identifier, PropertyPath.template_parameter);
            metaTsBuilder.SetUmlType(AllUmlTypes.k_TemplateSignature);
            metaTsBuilder.setEaType(default(EaTable));
            metaTsBuilder.AddOrUpdateInfoTag(InfoTagTable, default(AllEaTypes).ToInvariantString());
            VirtualObjects.SetFlag(metaTsBuilder, PropertyPath.ownedTemplateSignature);
            tsBuilder.SetProperty(PropertyPath.name, string.Empty);
            tsBuilder.SetProperty(PropertyPath.text, string.Empty);
            tsBuilder.SetProperty(PropertyPath.keyword, PropertyPath.formal_template);
            tpReferences.AddReference(data.Identifier, tsBuilder.Identifier, PropertyPath.ownedTemplateSignature);
            // The signature is returned before the loop, so it is still produced when no entry
            // turns out to be formal.
            data.AddToReturn(tsBuilder.Object);

            foreach (string tpEstring in data.TemplateParameters)
            {
                PropertyString ps = new PropertyString(tpEstring);

                // Entries whose template_type is not formal_template are skipped without any
                // trace.
                if (ps.Get(PropertyPath.template_type, "") == PropertyPath.formal_template)
                {
                    string _name = default(string), _defaultType = default(string), _ordered = default(string), _many = default(string);
                    string tpId = default(string);
                    {
                        _name = ps.Get(PropertyPath.name, "");
                        _defaultType = ps.Get(PropertyPath.defaultValue, "");
                        _ordered = ps.Get(PropertyPath.ordered, "");
                        _many = ps.Get(PropertyPath.collection, "");
                        tpId = ps.Get(PropertyPath.guid, "");
                        if (tpId == "")
                        {
                            // With no stored guid, the id is derived from the name, default type,
                            // ordered flag, collection value and element id; two entries equal in
                            // all of these get the same id.
                            tpId = GuidGenerator.GetGuid(nameof(EaTable.t_xref), _name, _defaultType, _ordered, _many, data.Identifier.Id);
                        }

                        metaTpEBuilder = new MetaInfoBuilder();

                        tpBuilder = new ConversionObjectBuilder((Identifier)tpId, metaTpEBuilder, this.Options);
                        tpReferences.AddReference(tpBuilder.Identifier, tsBuilder.Identifier, PropertyPath.template_parameter);

                        metaTpEBuilder.SetUmlType(AllUmlTypes.k_TemplateParameter);
                        metaTpEBuilder.setEaType(EaTable.t_xref);
                        metaTpEBuilder.AddOrUpdateInfoTag(InfoTagTable, default(AllEaTypes).ToInvariantString());
                        // Parameters carry the EA-object flag, while the signature was flagged
                        // with the ownedTemplateSignature path.
                        VirtualObjects.SetFlag(metaTpEBuilder, VirtualObjects.k_EaObject_Flag);

                        tpBuilder.SetProperty(PropertyPath.name, _name);
                        tpBuilder.SetProperty(PropertyPath.text, string.Empty);
                        tpBuilder.SetProperty(PropertyPath.keyword, PropertyPath.formal_template);

                        tpBuilder.SetTag(PropertyPath.defaultType, _defaultType); //Tag
                        tpBuilder.SetTag(PropertyPath.ordered, _ordered); //Tag

                        // With no matching key, FirstOrDefault yields a default pair whose Value
                        // is null, which sends control to the "many" branch.
                        KeyValuePair<string, string> defaultNameGuid = data.DefaultTemplateParameterGuid.FirstOrDefault(_kv => _kv.Key == tpId);

                        string defaultTypeRefGuid = defaultNameGuid.Value;

                        // A resolved default element takes precedence, so the "many" tag is only
                        // set when no defaultElement reference exists.
                        if (!string.IsNullOrEmpty(defaultTypeRefGuid))
                        {
                            tpReferences.AddReference(tpBuilder.Identifier, (Identifier)defaultTypeRefGuid, PropertyPath.defaultElement);
                        }
                        else if (!string.IsNullOrEmpty(_many))
                        {
                            tpBuilder.SetTag("many", _many); //Tag
                        }

                        data.AddToReturn(tpBuilder.Object);
                    }
                }
            }
            // References are appended only after every object has been returned.
            foreach (IntermediateReference _ir1 in tpReferences)
            {
                data.AddToReturn(_ir1);
            }

            // Every path returns true, including the early exit.
            return true;
        }
        /// <summary>
        /// Resolves the object at the Source end of the given reference.
        /// </summary>
        private IIntermediateObject GetObject(IntermediateReference outReference) => this.SourceRepository.GetObject(outReference.Source);
        /// <summary>
        /// Only outgoing references along the type path are returned.
        /// </summary>
        private IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier) => this.SourceRepository.GetOutReferences(identifier, PropertyPath.type);

        /// <summary>
        /// Pairs an intermediate object with a set of string values.
        /// </summary>
        private class ObjectWithValues
        {
            public IIntermediateObject Source;
            public string[] Values;
            public ObjectWithValues() { }
        }

        /// <summary>
        /// Groups connectivity text values, length, width, x and y, with a number; each property
        /// only wraps its field.
        /// </summary>
        private class ConnectivityInfo
        {
            private string connectivity;
            private string connectivity_length;
            private string connectivity_width;
            private string connectivity_x;
            private string connectivity_y;
            private int num2;

            public string Connectivity { get => connectivity; set => connectivity = value; }
            public string Length { get => connectivity_length; set => connectivity_length = value; }
            public string Width { get => connectivity_width; set => connectivity_width = value; }
            public string X { get => connectivity_x; set => connectivity_x = value; }
            public string Y { get => connectivity_y; set => connectivity_y = value; }
            public int Number { get => num2; set => num2 = value; }
        }
    }
}
