/*
 * Extension methods that turn UML graph nodes and elements into fragments for SVG rendering: a
 * brace-wrapped keyword label, SVG image elements, shape-script records, and stereotype, date and
 * type strings. The image methods return SVG image elements whose position and size are left as
 * literal {x}, {y}, {width} and {height} placeholders for the caller; the image data comes from
 * embedded PNG resources or from tagged values on an image class. Shape scripts come from the
 * first stereotype that has either a metafile XML value or a zipped script text. The date helpers
 * only hand the element on to ContextExtensions.
 */
using System.Text;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.Uml2Svg.Extensions;

public static partial class ContentExtensions
{
    /// <summary>
    /// The nested JoinNonEmpty calls fix the keyword order as abstract, root, specification, leaf,
    /// and the result is wrapped in one extra pair of braces; null is returned when the joined text
    /// is null or empty.
    /// </summary>
    public static string GetRootLeafSpecification(this IMyGraphNode graphNode)
    {
        IMyNamedElement element = graphNode.Element;

        // Only the exact string "true" counts, so values such as "True" or "1" add no keyword.
        string isRootStr = element.GetTaggedValueByName("FromStandardProfile::isRoot", "").Select(a => a.Value).FirstOrDefault();
        string fromStandardProfileRoot = isRootStr == "true" ? "«root»" : null;
        string isLeafStr = element.GetTaggedValueByName("FromStandardProfile::isLeaf", "").Select(a => a.Value).FirstOrDefault();
        string fromStandardProfileLeaf = isLeafStr == "true" ? "«leaf»" : null;

        // Elements that are not classifiers never get «specification» or {abstract}, and
        // {abstract} also requires DiagramConfig.HighlightAbstractElements to be on.
        string finalStr = element is not IMyClassifier classifier || !classifier.IsFinalSpecialization ? null : "«specification»";
        string abstractStr = element is not IMyClassifier classifier2 || !DiagramConfig.HighlightAbstractElements || !classifier2.IsAbstract ? null : "{abstract}";

        string rootLeafSpecStr = JoinNonEmpty(" ", abstractStr, JoinNonEmpty(" ",
            fromStandardProfileRoot, JoinNonEmpty(" ", finalStr, fromStandardProfileLeaf)));

        return !string.IsNullOrEmpty(rootLeafSpecStr) ? $"{{{rootLeafSpecStr}}}" : null;
    }

    public static ITaggedValue GetStereotypeMetafileTV(this IMyNamedElement graphNodeElement)
    {
        return null;
    }

    public static string GetStereotypeMetafile(this IMyGraphNode graphNode)
    {
        string img = string.Empty;
        var tv = GetStereotypeMetafileTV(graphNode.Element);

        if (tv != null)
        {
            string str = tv.Value;
            // Braces are doubled so that string.Format leaves literal {x}-style placeholders, and
            // the value is XML-escaped before it goes into the single-quoted attribute.
            img = string.Format("<image x='{{x}}' y='{{y}}' width='{{width}}' height='{{height}}' xlink:href='data:image/{0};base64,{1}'/>", "png", System.Security.SecurityElement.Escape(str));
        }

        return img;
    }

    /// <summary>
    /// Picks the first stereotype name found in EaStereotypesWithIcons and loads the embedded
    /// resource "MelteBex.Components.Uml2Svg.Resources.&lt;name&gt;.png"; the empty string is
    /// returned when no name matches or no such resource exists.
    /// </summary>
    public static string GetStereotypeEaIcon(this IMyGraphNode graphNode)
    {
        string svg = string.Empty;
        string base64Value = ContentExtensions.GetStereotypeNames(graphNode.Element)
            .FirstOrDefault(EaStereotypesWithIcons.Contains);

        if (base64Value != null)
        {
            var img = DeclaringAssembly.GetManifestResourceStream("MelteBex.Components.Uml2Svg.Resources." + base64Value + ".png");
            if (img != null)
            {
                using var image = SkiaSharp.SKImage.FromEncodedData(img);
                // The resource is decoded and re-encoded as PNG at quality 100, so the data URI
                // always declares image/png.
                using var data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
                var str = Convert.ToBase64String(data.ToArray());
                return $"<image x='{{x}}' y='{{y}}' width='{{width}}' height='{{height}}' xlink:href='data:image/png;base64,{str}'/>";
            }
        }
        return svg;
    }

    /// <summary>
    /// The node's own Image comes first; only when it is null is the ImageData tagged value used as
    /// an identifier to look up a model object, and a result that is not an IMyClass is treated as
    /// no image.
    /// </summary>
    public static string GetImage(this IMyGraphNode graphNode)
    {
        var imageClass = graphNode.Image;
        if (imageClass == null)
        {
            var imageDataId = graphNode.Element.GetTaggedValueByName("ImageData", "ProfileNameOfUnavailable")
                .Select(a => a.Value).FirstOrDefault();
            if (!string.IsNullOrEmpty(imageDataId))
            {
                imageClass = graphNode.OwningFacade.GetModelObject((Identifier)imageDataId) as IMyClass;
            }
        }
        String image = string.Empty;

        if (imageClass != null)
        {
            var vml = imageClass.GetTaggedValueByName("FromStandardProfile::Vml")
                .Select(a => a.Value).FirstOrDefault();
            var format = imageClass.GetTaggedValueByName("FromStandardProfile::Format")
                .Select(a => a.Value).FirstOrDefault();
            // Both tagged values must be non-empty: Format becomes the MIME subtype and Vml the
            // base64 payload, so a Format of "png" yields data:image/png;base64 followed by the
            // Vml text.
            if (!string.IsNullOrEmpty(vml) && !string.IsNullOrEmpty(format))
            {
                image = string.Format("<image x='{{x}}' y='{{y}}' width='{{width}}' height='{{height}}' xlink:href='data:image/{0};base64,{1}'/>",
                    System.Security.SecurityElement.Escape(format), System.Security.SecurityElement.Escape(vml));
            }
        }

        return image;
    }

    private static string EncodeImageToBase64(string base64Text)
    {
        using var bitmap = ContentExtensions.DecodeImage(base64Text);
        using var pngData = bitmap.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
        return Convert.ToBase64String(pngData.ToArray());
    }

    private static SkiaSharp.SKImage DecodeImage(string base64Text)
    {
        byte[] imageBytes = Convert.FromBase64String(base64Text);
        return SkiaSharp.SKImage.FromEncodedData(imageBytes);
    }

    /// <summary>
    /// Decodes the base64 text into a zip archive and reads only its first entry as UTF-16
    /// little-endian text; an archive with no entries yields the empty string, while bad base64 or
    /// a bad zip throws.
    /// </summary>
    private static string ExtractZippedText(this string base64Text)
    {
        using var ms = new MemoryStream(Convert.FromBase64String(base64Text));
        using var archive = new System.IO.Compression.ZipArchive(ms);
        if (archive.Entries.Count > 0)
        {
            using var entryStream = archive.Entries[0].Open();
            using var sr = new StreamReader(entryStream, Encoding.Unicode);
            return sr.ReadToEnd();
        }

        return string.Empty;
    }

    /// <summary>
    /// Stereotypes are tried in order, and for each one the metafile form is tried before the
    /// ShapeScriptText form; the first stereotype that yields either stops the loop, and null is
    /// returned if none does.
    /// </summary>
    public static StereotypeShapeScript? GetStereotypeShapeScript(this IMyUmlElement graphNodeElement, ILogger logger)
    {
        StereotypeShapeScript? shapeScript = null;

        foreach (var stereotype in graphNodeElement.Stereotypes)
        {
            if (GetReflectedEaValue(stereotype, "eaType") == "Shape_Script")
            {
                logger.LogWarning("{stereotypeQualfname} uses the old 'Shape_Script' stereotype. Please use 'ShapeScript' from FromStandardProfile", stereotype.QualifiedName);
            }
            // ParseStereotypeShapeScript returns a record whenever the metafile value is
            // non-empty, even if its XML fails to parse, so such a stereotype ends the search
            // without the text form being tried.
            if ((shapeScript = ParseStereotypeShapeScript(stereotype)) != null)
            {
                break;
            }

            string? value = stereotype.GetTaggedValueByName("ShapeScripts::ShapeScriptText", "").Select(x => x.Value).FirstOrDefault();
            if (!string.IsNullOrEmpty(value))
            {
                shapeScript = new StereotypeShapeScript
                {
                    StereotypeName = stereotype.QualifiedName,
                    Script = value.ExtractZippedText()
                };

                var fillColor = stereotype.GetTaggedValueByName("ShapeScripts::DefaultFCol", "").Select(x => x.Value).FirstOrDefault();
                var fontColor = stereotype.GetTaggedValueByName("ShapeScripts::DefaultFontCol", "").Select(x => x.Value).FirstOrDefault();
                var borderColor = stereotype.GetTaggedValueByName("ShapeScripts::DefaultBCol", "").Select(x => x.Value).FirstOrDefault();
                var borderWidth = stereotype.GetTaggedValueByName("ShapeScripts::DefaultBWidth", "").Select(x => x.Value).FirstOrDefault();

                // Each value is read as a decimal integer, with -1 marking a missing or
                // non-numeric value; for example "16777215" stays 16777215 and "abc" becomes -1.
                shapeScript.FillColDec =
                    (fillColor == null || !int.TryParse(fillColor, out var fillColorInt)) ? -1 : fillColorInt;
                shapeScript.FontColDec =
                    (fontColor == null || !int.TryParse(fontColor, out var fontColorInt)) ? -1 : fontColorInt;
                shapeScript.BorderColDec =
                    (borderColor == null || !int.TryParse(borderColor, out var borderColorInt))
                        ? -1
                        : borderColorInt;
                // Widths below 1 are also mapped to -1, so "0" becomes -1 while "2" stays 2.
                shapeScript.BorderWidth =
                    (borderWidth == null || !int.TryParse(borderWidth, out var borderWidthInt))
                        ? -1
                        : borderWidthInt < 1 ? -1 : borderWidthInt;
                break;
            }
        }

        return shapeScript;
    }
    /// <summary>
    /// Returns null only when the metafile tagged value is null or empty; otherwise the record
    /// carries the stereotype name, plus a script and colors when the XML parses.
    /// </summary>
    private static StereotypeShapeScript? ParseStereotypeShapeScript(IMyStereotype stereotype)
    {
        string? value = stereotype.GetTaggedValueByName("ShapeScripts::ShapeScriptMetafile", "").Select(x => x.Value).FirstOrDefault();
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        var shapeScript = new StereotypeShapeScript
        {
            StereotypeName = stereotype.QualifiedName
        };

        XElement? xml = null;
        try
        {
            // Malformed XML is swallowed here, leaving a record that has only StereotypeName set.
            xml = XElement.Parse(value);
        }
        catch (System.Xml.XmlException)
        {
        }
        if (xml != null)
        {
            // Only when the Generator attribute is anything other than "MetaFileScriptGenerator"
            // (including absent) does the Template element's Link attribute become the script.
            if (xml.Attribute("Generator")?.Value != "MetaFileScriptGenerator")
            {
                string? link = xml.Element("Template")?.Attribute("Link")?.Value;
                if (!string.IsNullOrEmpty(link))
                {
                    shapeScript.Script = link;
                }
            }

            string? fillColor = xml.Attribute("DefaultFCol")?.Value;
            string? fontColor = xml.Attribute("DefaultFontCol")?.Value;
            string? borderColor = xml.Attribute("DefaultBCol")?.Value;

            // The colors follow the same rule as in the ShapeScriptText path, where a missing or
            // non-integer attribute becomes -1.
            shapeScript.FillColDec = (fillColor == null || !int.TryParse(fillColor, out int fillColorInt))
                ? -1
                : fillColorInt;
            shapeScript.FontColDec = (fontColor == null || !int.TryParse(fontColor, out int fontColorInt))
                ? -1
                : fontColorInt;
            shapeScript.BorderColDec = (borderColor == null || !int.TryParse(borderColor, out int borderColorInt))
                ? -1
                : borderColorInt;
            // Border width is not supported in Metafiles
            shapeScript.BorderWidth = -1;
        }

        return shapeScript;
    }

    private static StereotypeShapeScript? FindShapeScript(IMyUmlElement element)
    {
        return element.Stereotypes.Select(ParseStereotypeShapeScript).FirstOrDefault(x => x != null);
    }

    /// <summary>
    /// A single Stereotype's Name is preferred over StereotypeString, and a null element gives the
    /// empty string rather than null.
    /// </summary>
    public static string? GetStereotypeName(this IMyUmlElement element)
    {
        if (element != null)
        {
            if (element.Stereotype != null)
            {
                return element.Stereotype.Name;
            }
            else
            {
                return element.StereotypeString;
            }
        }

        return "";
    }

    /// <summary>
    /// Returns the Name of each stereotype, in the order of element.Stereotypes.
    /// </summary>
    public static IEnumerable<string> GetStereotypeNames(this IMyUmlElement element, StereotypeChoice stereotypeChoice = StereotypeChoice.All)
    {
        return element.Stereotypes.Select(stereotype => stereotype.Name);
    }

    public static string? CreatedDate(this IMyUmlElement element)
    {
        // The cast throws InvalidCastException if the element does not also implement
        // IMyNamedElement; the same holds for the ModifiedDate overload below.
        return ContextExtensions.CreatedDate((IMyNamedElement)element);
    }
    public static string? CreatedDate(this IMyNamedElement element)
    {
        return ContextExtensions.CreatedDate(element);
    }

    public static string? CreatedDate(this IMyGraphNode graphNode)
    {
        return ContextExtensions.CreatedDate(graphNode.Element);
    }

    public static string? ModifiedDate(this IMyUmlElement element)
    {
        return ContextExtensions.ModifiedDate((IMyNamedElement)element);
    }
    public static string? ModifiedDate(this IMyNamedElement element)
    {
        return ContextExtensions.ModifiedDate(element);
    }

    public static string? ModifiedDate(this IMyGraphNode graphNode)
    {
        return ContextExtensions.ModifiedDate(graphNode.Element);
    }

    public static string? ModifiedDateShort(this IMyNamedElement element)
    {
        // Differs from ModifiedDate only in passing true as the second argument to
        // ContextExtensions.ModifiedDate.
        return ContextExtensions.ModifiedDate(element, true);
    }

    public static string? ModifiedDateShort(this IMyGraphNode graphNode)
    {
        return ContextExtensions.ModifiedDate(graphNode.Element, true);
    }

    public static string TypeString(this IMyTypedElement typedElement)
    {
        // Without a resolved Type, the TypeString tagged value is used instead, and null is
        // returned when that is absent too.
        if (typedElement.Type == null)
        {
            return typedElement.GetTaggedValueByName("TypeString", "").Select(a => a.Value)
                .FirstOrDefault();
        }

        return typedElement.Type.Name;
    }
}
