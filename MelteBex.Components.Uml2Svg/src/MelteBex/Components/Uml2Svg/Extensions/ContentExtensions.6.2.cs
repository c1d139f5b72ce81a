/*
 * Builds SVG fragments and shape-script settings for diagram nodes from their model elements and
 * from tagged values under the "Uml2Svg" and "Uml2Svg2" names. Most methods read only the first
 * value of a named tag and return an empty string or null when nothing applies. The image methods
 * emit an image element at a fixed offset whose href is a base64 data URI. The picture comes from
 * a referenced model element, a manifest PNG resource or a metafile tag. GetStereotypeShapeScript
 * walks a node's stereotypes in order and keeps the first one that yields a script, trying the
 * profile XML form before the zipped form. Color and width values that are missing or not integers
 * become -1.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;
using SkiaSharp;

namespace MelteBex.Components.Uml2Svg.Extensions
{
	public static partial class ContentExtensions
	{
		/// <summary>
		/// Returns the name of the element's first general classifier only when the owning
		/// diagram's "Options" property equals "generalizes". A non-empty GeneralizationName tag
		/// wins over that name.
		/// </summary>
		public static string Generalizes(this IMyGraphNode graphNode)
		{
			var diagram = graphNode.Owner as IMyDiagram;

			var hasIt = GetPropertyValue(diagram, "Options", "generalizes") == "generalizes";

			if (!hasIt)
				return string.Empty;

			var namedElement = graphNode.Element;

			var forcedName = namedElement.GetTaggedValueByName("GeneralizationName", "Uml2Svg").Select(tv => tv.Value).FirstOrDefault();

			if (!string.IsNullOrEmpty(forcedName))
				return forcedName;

			var generalization = namedElement.Outgoings.OfType<IMyGeneralization>().Select(g => g.General).FirstOrDefault();

			if (generalization != null)
				return diagram.GraphNodes.All(n => n.Element != generalization) ? generalization.Name : string.Empty;

			return string.Empty;
		}

		/// <summary>
		/// Builds a grey badge, a rect plus centred text near the right edge, from up to four
		/// phrases. The nesting of JoinNonEmpty fixes their order: abstract, root, final, leaf.
		/// </summary>
		public static string GetRootLeafSpecification(this IMyGraphNode graphNode)
		{
			var namedElement = graphNode.Element;

			var rs = namedElement.GetTaggedValueByName("XXXonRootLayer", "Uml2Svg").Select(tv => tv.Value).FirstOrDefault();

			var rootLayer = rs == "root" ? "is root" : null;

			rs = namedElement.GetTaggedValueByName("XXXonLeafLayer", "Uml2Svg").Select(tv => tv.Value).FirstOrDefault();

			var leafLayer = rs == "root" ? "is leaf" : null;

			// rs is reused as a scratch variable for each phrase before it is copied into its own
			// local.
			if (namedElement is IMyClassifier myClassifier && myClassifier.IsFinalSpecialization)
				rs = "is final";
			else
				rs = null;

			var finalSpecialization = rs;

			// Abstract elements are flagged only while the global
			// ModelSettings.HighlightAbstractElements switch is on.
			if (namedElement is IMyClassifier myClassifier1 && ModelSettings.HighlightAbstractElements && myClassifier1.IsAbstract)
				rs = "is abstract";
			else
				rs = null;

			var abstractClass = rs;

			var strings = JoinNonEmpty(" and ", abstractClass, JoinNonEmpty(" and ", rootLayer, JoinNonEmpty(" and ", finalSpecialization, leafLayer)));

			if (!string.IsNullOrEmpty(strings))
				return "<rect x=\"85%\" y = \"-5px\" width =\"15%\" height=\"25px\" style=\"fill:rgb(179,179,179);stroke-width:3;stroke:rgb(0,0,0)\" />" +
				       "<text x=\"96%\" y = \"10px\" font-size = \"12px\" text-anchor=\"middle\" > " + strings + "</text>";

			// Returns null, not an empty string, when no phrase applies.
			return null;
		}

		public static ITaggedValueProxy GetStereotypeMetafileTV(this IMyNamedElement graphNodeElement)
		{
			return null;
		}

		/// <summary>
		/// The tag value is XML-escaped because it is placed inside an attribute. Without a tag the
		/// result is an empty string.
		/// </summary>
		public static string GetStereotypeMetafile(this IMyGraphNode graphNode)
		{
			var svgString = string.Empty;

			var metafileTv = GetStereotypeMetafileTV(graphNode.Element);
			if (metafileTv != null)
			{
				var emf = SecurityElement.Escape(metafileTv.Value);
				svgString = $@"<image x=""-7"" y=""-17"" width=""30"" xlink:href=""data:image/emf;base64, {emf}""/>";
			}

			return svgString;
		}

		/// <summary>
		/// Looks at every stereotype kind and picks the first name listed in
		/// EaStereotypesWithIcons. It then loads
		/// "MelteBex.Components.Uml2Svg.Icons.&lt;name&gt;.png" from ContentAssembly; a missing
		/// resource gives an empty string.
		/// </summary>
		public static string GetStereotypeEaIcon(this IMyGraphNode graphNode)
		{
			var svgString = string.Empty;

			var stereotype = GetStereotypeNames(graphNode.Element, StereotypeChoice.All).FirstOrDefault(EaStereotypesWithIcons.Contains);

			if (stereotype != null)
			{
				var imageStream = ContentAssembly.GetManifestResourceStream("MelteBex.Components.Uml2Svg.Icons." + stereotype + ".png");

				if (imageStream != null)
				{
					// The resource is decoded and re-encoded as PNG at quality 100, so the data
					// URI always holds PNG data.
					using (var image = SKImage.FromEncodedData(imageStream))
					using (var pngData = image.Encode(SKEncodedImageFormat.Png, 100))
					{
						var pngImage = Convert.ToBase64String(pngData.ToArray());
						svgString = $@"<image x=""-7"" y=""-17"" width=""30"" xlink:href=""data:image/png;base64, {pngImage}""/>";
					}
				}
			}

			return svgString;
		}

		/// <summary>
		/// The node's own Image wins. Otherwise an "Image" tag holds a GUID that is looked up in
		/// the owning factory.
		/// </summary>
		public static string GetImage(this IMyGraphNode graphNode)
		{
			var imageElement = graphNode.Image;

			if (imageElement == null)
			{
				var imageMeta = graphNode.Element
					.GetTaggedValueByName("Image", "Uml2Svg")
					.Select(tv => tv.Value)
					.FirstOrDefault();

				if (!string.IsNullOrEmpty(imageMeta))
					imageElement = graphNode.OwningFactory
						.GetModelObjectByGuid(imageMeta) as IMyNamedElement;
			}

			var svgString = string.Empty;

			if (imageElement == null)
				return svgString;

			var encodingMeta = imageElement
				.GetTaggedValueByName("ImageEncoding", "Uml2Svg")
				.Select(tv => tv.Value)
				.FirstOrDefault();

			var valueMeta = imageElement
				.GetTaggedValueByName("ImageValue", "Uml2Svg")
				.Select(tv => tv.Value)
				.FirstOrDefault();

			// Both tags are required. The encoding becomes the MIME subtype, so "png" gives
			// "data:image/png".
			if (string.IsNullOrEmpty(encodingMeta) ||
			    string.IsNullOrEmpty(valueMeta))
				return svgString;

			svgString =
				$@"<image x=""-7"" y=""-17"" width=""30"" xlink:href=""data:image/{SecurityElement.Escape(encodingMeta)};base64, {SecurityElement.Escape(valueMeta)}""/>";

			return svgString;
		}

		/// <summary>
		/// Convert.FromBase64String throws FormatException on input that is not valid base64. The
		/// image is re-encoded as PNG at quality 100.
		/// </summary>
		private static string ReencodeAsBase64Png(string base64String)
		{
			using (var image = DecodeImage(base64String))
			using (var pngData = image.Encode(SKEncodedImageFormat.Png, 100))
			{
				return Convert.ToBase64String(pngData.ToArray());
			}
		}

		private static SKImage DecodeImage(string base64String)
		{
			var data = Convert.FromBase64String(base64String);
			return SKImage.FromEncodedData(data);
		}

		/// <summary>
		/// Reads a base64-encoded zip archive and returns only the first entry's text, decoded as
		/// UTF-16 little-endian. An archive with no entries gives an empty string. Data that is not
		/// a zip makes the ZipArchive constructor throw InvalidDataException.
		/// </summary>
		private static string UnzipFirstEntryText(this string base64String)
		{
			using (MemoryStream compressedFileStream = new MemoryStream(Convert.FromBase64String(base64String)))
			{
				using (ZipArchive archive = new ZipArchive(compressedFileStream))
				{
					if (archive.Entries.Count > 0)
					{
						using (var stream = archive.Entries[0].Open())
						{
							using (var reader = new StreamReader(stream, Encoding.Unicode))
							{
								return reader.ReadToEnd();
							}
						}
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// For each stereotype this logs a warning when the "class" tag is "no". It then tries
		/// ProfileShapeScript through CreateShapeScript and only falls back to the zipped
		/// EaShapeScript when that returns null. Returns null when no stereotype yields a script.
		/// </summary>
		public static StereotypeShapeScript GetStereotypeShapeScript(this IMyNamedElement graphNodeElement, ILogger logger)
		{
			StereotypeShapeScript shapeScript = null;

			foreach (var stereotype in graphNodeElement.Stereotypes)
			{
				if (GetEaTagValue(stereotype, "class") == "no")
					logger.LogWarning("The stereotype \"{stereotypeName}\" exposes the tag \"class\". This tag is not used anymore. Please remove it.", stereotype.QualifiedName);

				if ((shapeScript = CreateShapeScript(stereotype)) != null)
					break;

				var eaShapeScript = stereotype.GetTaggedValueByName("EaShapeScript", "Uml2Svg2").Select(tv => tv.Value).FirstOrDefault();

				if (!string.IsNullOrEmpty(eaShapeScript))
				{
					shapeScript = new StereotypeShapeScript { StereotypeName = stereotype.QualifiedName };

					shapeScript.Script = UnzipFirstEntryText(eaShapeScript);

					var sFillColDec = stereotype.GetTaggedValueByName("FillColor", "Uml2Svg2").Select(tv => tv.Value).FirstOrDefault();
					var sFontColDec = stereotype.GetTaggedValueByName("NameColor", "Uml2Svg2").Select(tv => tv.Value).FirstOrDefault();
					var sBorderColor = stereotype.GetTaggedValueByName("BorderColor", "Uml2Svg2").Select(tv => tv.Value).FirstOrDefault();
					var sBorderWidth = stereotype.GetTaggedValueByName("BorderWidth", "Uml2Svg2").Select(tv => tv.Value).FirstOrDefault();

					// The out variable colorDec is reused by the following lines. For example,
					// "abc" fails TryParse and gives -1.
					shapeScript.FillColDec = sFillColDec == null || !int.TryParse(sFillColDec, out var colorDec) ? -1 : colorDec;
					shapeScript.FontColDec = sFontColDec == null || !int.TryParse(sFontColDec, out colorDec) ? -1 : colorDec;
					shapeScript.BorderColDec = sBorderColor == null || !int.TryParse(sBorderColor, out colorDec) ? -1 : colorDec;
					// The border width must also be at least 1, so "0" becomes -1.
					shapeScript.BorderWidth = sBorderWidth == null || !int.TryParse(sBorderWidth, out colorDec) || colorDec < 1 ? -1 : colorDec;
					break;
				}
			}

			return shapeScript;
		}

		/// <summary>
		/// Returns null only when the ProfileShapeScript tag is empty. Malformed XML still returns
		/// an object with default fields, and that object stops the stereotype loop in
		/// GetStereotypeShapeScript.
		/// </summary>
		private static StereotypeShapeScript CreateShapeScript(IMyStereotype stereotype)
		{
			var profileShapeScript = stereotype.GetTaggedValueByName("ProfileShapeScript", "Uml2Svg2").Select(tv => tv.Value).FirstOrDefault();

			if (string.IsNullOrEmpty(profileShapeScript))
				return null;

			var shapeScript = new StereotypeShapeScript { StereotypeName = stereotype.QualifiedName };

			XElement element = null;

			try
			{
				element = XElement.Parse(profileShapeScript);
			}
			catch (XmlException)
			{
				// ignored
			}

			if (element is not null)
			{
				// Only the "base64compressed" format copies a script, and it is stored as given
				// rather than unzipped. Other formats leave Script unset but still read the
				// colors.
				if (element.Attribute("format")?.Value == "base64compressed")
				{
					var script = element.Element("contentCompressed")?.Attribute("content")?.Value;
					if (!string.IsNullOrEmpty(script))
						shapeScript.Script = script;
				}

				var fillColor = element.Attribute("fillColor")?.Value;
				var fontColor = element.Attribute("fontColor")?.Value;
				var borderColor = element.Attribute("borderColor")?.Value;
				shapeScript.FillColDec = fillColor == null || !int.TryParse(fillColor, out var colorDec) ? -1 : colorDec;
				shapeScript.FontColDec = fontColor == null || !int.TryParse(fontColor, out colorDec) ? -1 : colorDec;
				shapeScript.BorderColDec = borderColor == null || !int.TryParse(borderColor, out colorDec) ? -1 : colorDec;
				// The profile XML carries no border width.
				shapeScript.BorderWidth = -1;
			}

			return shapeScript;
		}

		/// <summary>
		/// Does the same first-stage search as GetStereotypeShapeScript, without the warning or the
		/// EaShapeScript fallback.
		/// </summary>
		private static StereotypeShapeScript FindShapeScript(IMyNamedElement namedElement)
		{
			return namedElement.Stereotypes
				.Select(CreateShapeScript)
				.FirstOrDefault(s => s != null);
		}
	}
}
