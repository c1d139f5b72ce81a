/*
 * Partial converter helpers that turn NmXmi repository objects into MyUml intermediate data, with
 * Convert delegating to ConvertVanilla. The methods here decide a diagram's type from its
 * constructor text and optionally replace identifiers with generated GUIDs. They also turn idref
 * fields into references, logging an error for required ones that are blank, and fetch the name of
 * a Model owner. Bounds and point strings become long coordinates with y inverted. The transcoding
 * choice is made once in the constructor and applies to the whole instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.BaseElements;
using MelteBex.DataModels.MyUml.BaseElements.BaseTypes;
using MelteBex.DataModels.MyUml.BaseElements.ElementOwners;
using MelteBex.DataModels.MyUml.BaseElements.Namespaces;
using MelteBex.DataModels.MyUml.Commonalities.Relationships;
using MelteBex.DataModels.MyUml.Commonalities.StateMachines;
using MelteBex.DataModels.MyUml.Commonalities.Types;
using MelteBex.DataModels.MyUml.Commonalities.Values;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.DiagramInterchange.Diagrams;
using MelteBex.DataModels.MyUml.DiagramInterchange.Diagrams.Elements;
using MelteBex.DataModels.MyUml.DiagramInterchange.Diagrams.Elements.Links;
using MelteBex.DataModels.MyUml.DiagramInterchange.Diagrams.Elements.Points;
using MelteBex.DataModels.MyUml.DiagramInterchange.Diagrams.Elements.Shapes;
using MelteBex.DataModels.MyUml.Profiles;
using MelteBex.DataModels.MyUml.Profiles.Constraints;
using MelteBex.DataModels.MyUml.Profiles.ExtensionMechanisms;
using MelteBex.DataModels.MyUml.Profiles.MetaModelClassifiers;
using MelteBex.DataModels.NoMagicXmi;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.MetaDataHelpers;
using MelteBex.MetaDataHelpers.ProviderMetadata;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.Uml;
using MelteBex.WeltaTro.Converter.MyUmlAndNmXmi.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndNmXmi
{
	/// <summary>
	/// Converts data from a no magic xmi file into a myuml xmi
	/// </summary>
	public partial class ToUmlConverter : ConverterBase
	{
		static readonly ILogger log = LogManager.CreateLogger<ToUmlConverter>();
		const string Redefine = "true";

		/// <summary>
		/// Assigned only in the constructor; PreconvertIdentifier reads it for each identifier.
		/// </summary>
		bool TranscodeIdentifiers { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ToUmlConverter"/> class.
		/// </summary>
		/// <param name="sourceRepository">The source repository.</param>
		/// <param name="transcodeIdentifiers"></param>
		public ToUmlConverter(IModelReader sourceRepository, bool transcodeIdentifiers = false)
			: base(sourceRepository)
		{
			TranscodeIdentifiers = transcodeIdentifiers;
		}

		/// <summary>
		/// The converted elements.
		/// </summary>
		/// <returns>Returns the converted elements.</returns>
		public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
		{
			return ConvertVanilla(intermediateObject);
		}

		/// <summary>
		/// The constructor text defaults to empty, is normalised by two string-table replacements,
		/// and then has the Ctyp marker removed for a case-insensitive DiagramTypes parse. A
		/// successful parse is written as the Diagram info tag, and the method returns.
		/// </summary>
		void CheckForDiagramTypes(IntermediateObjectBuilder target, IntermediateObjectBuilder source)
		{
			DiagramTypes diagramType;
			var info = source.GetPropertyValue(NmXmiCommonPropertyKeys.Constructor, NmXmiCommonPropertyValues.Constructor.Cstr, String.Empty);
			info = info.Replace(StringTable.GetString(12386), "");
			info = info.Replace(StringTable.GetString(12407), StringTable.GetString(12414));
			if (Enum.TryParse<DiagramTypes>(info.Replace(NmXmiCommonPropertyValues.Constructor.Ctyp, ""), true, out diagramType))
			{
				target.MetaInfo.AddOrUpdateInfoTag(ModelTyping.Diagram, diagramType.ToInvariantString());
				return;
			}

			// This check uses info with the Ctyp marker still present; the removal above affected
			// only the parsed copy.
			var composite = info.StartsWith(NmXmiCommonPropertyValues.Constructor.CompositeDiagram); 
			target.MetaInfo.AddOrUpdateInfoTag(ModelTyping.Diagram, composite ? DiagramTypes.Composite.ToInvariantString() : DiagramTypes.A_Unknown.ToInvariantString());
			if (!composite)
			{
				// When the diagram is neither a known type nor composite, its normalised text is
				// stored under BusinessDomain.
				target.AddOrUpdateTag(MetaProperties.BusinessDomain, info);
			}
		}

		/// <summary>
		/// Ids beginning with ProfileMetaClass are never transcoded; all others map through
		/// GuidGenerator when transcoding is enabled.
		/// </summary>
		Identifier PreconvertIdentifier(Identifier identifier)
		{
			if (TranscodeIdentifiers && !identifier.Id.StartsWith(MetaInfoTags.ProfileMetaClass))
			{
				return GuidGenerator.GetGuid(identifier);
			}

			return identifier;
		}

		/// <summary>
		/// Checks the immediate owner only and returns its name when that owner is an NmXmi Model.
		/// A missing owner or any other owner type gives null.
		/// </summary>
		string GetOwnerNamespace(Identifier identifier)
		{
			var owner = SourceRepository.GetObject(SourceRepository.GetOwner(identifier));

			if (owner != null && owner.ToNmXmiType() == AllNmXmiTypes.Model)
			{
				return owner.GetPropertyValue("label", "UML:ModelElement.name", null);
			}

			return null;
		}

		/// <summary>
		/// A blank idref yields null and records an error on identifier unless optional is true. A
		/// present idref becomes a reference from identifier to that raw id, typed as given and not
		/// transcoded.
		/// </summary>
		IntermediateReference ReadIdRef(Identifier identifier, IReadOnlyIntermediateObject element, string fieldName, string type, bool optional = false)
		{
			var property = element.GetPropertyValue(fieldName, "UML:ModelElement.idref", null);
			if (string.IsNullOrWhiteSpace(property))
			{
				if (!optional)
				{
					AddError(identifier, new ReferenceNotSetErrorInfo(type, fieldName, ErrorCode.NmXmi | ErrorCode.Converter));
				}
				return null;
			}

			return new IntermediateReference(identifier, Identifier.Create(property), type);
		}

		IntermediateObjectBuilder CreateBuilder(Identifier identifier)
		{
			var builder = new IntermediateObjectBuilder(identifier);
			return builder;
		}

		/// <summary>
		/// Commas and semicolons both separate values. With fewer than four parts, all outputs stay
		/// 0, extra parts are ignored, and a part that does not parse gives 0.
		/// </summary>
		static void ParseBounds(string bounds, out long left, out long top, out long right, out long bottom)
		{
			left = 0L;
			top = 0L;
			right = 0L;
			bottom = 0L;

			var parts = bounds.Split(new[] { ',', ';' });
			if (parts.Length > 3)
			{
				long.TryParse(parts[0], out left);
				long.TryParse(parts[1], out top);
				long.TryParse(parts[2], out right);
				long.TryParse(parts[3], out bottom);
			}

			// Only top is flipped: "5,40,55,90" becomes left 5, top -40, right 55, bottom 90.
			top = -top;
		}

		/// <summary>
		/// Splits on semicolons and keeps only entries with exactly two comma parts. A value that
		/// fails to parse counts as 0.
		/// </summary>
		string ConvertPoints(string points, long offsetX, long offsetY)
		{
			var result = new List<string>();

			foreach (var point in points.Split(';'))
			{
				var coordinates = point.Split(',');
				if (coordinates.Length != 2)
				{
					continue;
				}

				long.TryParse(coordinates[0], out var x);
				long.TryParse(coordinates[1], out var y);
				// Negation comes before the offset, so offsetY must already be in inverted-y
				// terms, as ParseBounds' top is.
				y = -y;
				x -= offsetX;
				y -= offsetY;

				result.Add(x.ToString() + StringTable.GetString(16199) + y.ToString() + StringTable.GetString(16193));
			}

			result.Reverse();
			// The reversed list loses its first and last entries. Three points "0,0;4,2;8,4" with
			// offsets 0 leave only (4,-2), and two or fewer points leave an empty string.
			return string.Join("", result.Skip(1).Take(result.Count - 2));
		}
	}
}
