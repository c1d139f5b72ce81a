/*
 * Turns an XML shape script into compiled Razor templates and uses them to render a diagram and
 * its graph nodes as SVG. The constructor groups each EAStub's Vars elements that carry a
 * productGUID under the stub's _type, or under an empty key for the stub without one. It also
 * caches the compiled StyleSheet template in a static cache shared by all instances. Node
 * templates are built when first needed: a Vars element's child nodes are wrapped in a group
 * element, compiled, and cached under a key made from the element's sorted attributes. Rendering a
 * node picks a matching Vars element, makes sure its template exists, runs it under the invariant
 * culture and parses the output back into XML.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Reflection.Metadata;
using System.Text;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.Components.Uml2Svg.Internal;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.AspNetCore.Razor.Language;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using RazorEngineCore;

internal class DiagramSvgRenderer
{
    private const string StyleSheetElementName = "StyleSheet";
    /// <summary>
    /// Slot {0} receives the Vars element's child markup; the Razor expressions are compiled
    /// against the template's Model, so that model must expose GetFillColor, Element, Left and Top.
    /// </summary>
    private const string ElementGroupTemplate = "<g style=\"@Model.GetFillColor()\" id=\"@Model.Element.Identifier.Id\" transform=\"translate(@Model.Left(), @Model.Top())\" class=\"element\">{0}</g>";

    /// <summary>
    /// This cache is static, so all instances share it. The diagram renderer is keyed by its style
    /// sheet text, so instances with the same style sheet reuse one compiled template.
    /// </summary>
    private static readonly ConcurrentDictionary<string, CustomCompiledTemplate> _compiledTemplateRepository = new ConcurrentDictionary<string, CustomCompiledTemplate>();

    private readonly XDocument _eaShapeScript;
    private readonly string _diagramRendererKey;
    /// <summary>
    /// Keyed by stub _type, or by the empty string for the default stub; each value holds only Vars
    /// elements that have a productGUID attribute.
    /// </summary>
    private readonly Dictionary<string, List<XElement>> _EAStubElements = new Dictionary<string, List<XElement>>();

    public DiagramSvgRenderer(string shapeScript)
    {
        _EAStubElements.Clear();
        _eaShapeScript = XDocument.Parse(shapeScript);
        
        if (_eaShapeScript.Root == null)
        {
            throw new Exception("Can't find root in the given scripting data.");
        }

        List<XElement> elements = _eaShapeScript.Root.Elements("EAStub").ToList();

        // The empty key is added even when no default stub exists, so the fallback lookup in
        // RenderGraphNode can index it without a KeyNotFoundException.
        _EAStubElements.Add(string.Empty, new List<XElement>());

        // Only the first EAStub without a _type supplies defaults; any further untyped stubs are
        // ignored.
        XElement? EAFrameworkRoot = elements.FirstOrDefault(x => !x.Attributes("_type").Any());

        if (EAFrameworkRoot != null)
        {
            _EAStubElements[string.Empty].AddRange(EAFrameworkRoot.Elements("Vars").Where(x => x.Attribute("productGUID") != null));
        }

        IEnumerable<XElement> metamodelItems = elements.Where(x => x.Attributes("_type").Any());
        foreach (var metamodelItem in metamodelItems)
        {
            // Add throws if two stubs share a _type, or if a _type is the empty string and
            // collides with the default key.
            _EAStubElements.Add(metamodelItem.Attribute("_type")!.Value, 
                metamodelItem
                    .Elements("Vars")
                    .Where(x => x.Attribute("productGUID") != null).ToList());
        }

        XElement? styleSheet = _eaShapeScript.Root.Element("StyleSheet");
            
        // The prefix keeps this key apart from node keys, which are built from attributes. With no
        // StyleSheet element, the key is just the prefix and the template body is empty.
        string diagramRenderer = "diagramRenderer" + styleSheet?.Value;
        _diagramRendererKey = diagramRenderer;
        // Because the cache is static, a renderer built from identical style sheet text reuses the
        // existing entry. Under concurrent calls the factory may run more than once, but only one
        // result is stored.
        _compiledTemplateRepository.GetOrAdd(diagramRenderer, _ =>
        {
            string? template = styleSheet?.Value;
            CustomCompiledTemplate compiledTemplate = CompileTemplate<CustomTemplateBase<IMyDiagram>>(template, static parentRazorEngineCompilationOptions =>
            {
                parentRazorEngineCompilationOptions.AddAssemblyReference(typeof(ContentExtensions));
                parentRazorEngineCompilationOptions.AddAssemblyReference(typeof(Math));
                parentRazorEngineCompilationOptions.AddAssemblyReference(typeof(IMyDiagram));
                parentRazorEngineCompilationOptions.AddUsing(StringConstants.UsingSystem);
                parentRazorEngineCompilationOptions.AddUsing(StringConstants.UsingSystemText);
            });

            return compiledTemplate;
        });
    }

    /// <summary>
    /// Defaults come first: the base class's assembly, the IModelObject assembly and the inherited
    /// type T. The caller's callback then adds to them before the text is compiled into an
    /// in-memory assembly.
    /// </summary>
    private static CustomCompiledTemplate CompileTemplate<T>(string? template, Action<IRazorEngineCompilationOptionsBuilder>? parentRazorEngineCompilationOptions = null)
    {
        RazorEngineCompilationOptionsBuilder razorEngineCompilationOptionsBuilder = new RazorEngineCompilationOptionsBuilder();
        
        razorEngineCompilationOptionsBuilder.AddAssemblyReference(typeof(T).Assembly);
        razorEngineCompilationOptionsBuilder.AddAssemblyReference(typeof(IModelObject).Assembly);
        razorEngineCompilationOptionsBuilder.Inherits(typeof(T));

        if (parentRazorEngineCompilationOptions is not null)
        {
            parentRazorEngineCompilationOptions(razorEngineCompilationOptionsBuilder);
        }

        MemoryStream memoryStream = GetStreamFromString(template, razorEngineCompilationOptionsBuilder.Options);
        return new CustomCompiledTemplate(memoryStream);
    }

    private static string EnhanceTemplateWithRazorEngineCompilationOptions(string? template, RazorEngineCompilationOptions razorEngineCompilationOptions)
    {
        StringBuilder builder = new();
        builder.AppendLine($@"@inherits {razorEngineCompilationOptions.Inherits}");
            
        foreach (string defaultUsing in razorEngineCompilationOptions.DefaultUsings)
        {
            builder.AppendLine($"@using {defaultUsing}");
        }
        builder.Append(template);
            
        return builder.ToString();
    }

    private static MemoryStream GetStreamFromString(string? template, RazorEngineCompilationOptions razorEngineCompilationOptions)
    {
        // The random name serves as both the Razor document name and the assembly name, so each
        // compiled template gets its own assembly name.
        string fileName = Path.GetRandomFileName();

        var compilereResult = RazorProjectEngine.Create(
            RazorConfiguration.Default,
            RazorProjectFileSystem.Create("."),
            razorProjectEngineBuilder =>
            {
                razorProjectEngineBuilder.SetNamespace(razorEngineCompilationOptions.TemplateNamespace);
            })
        
            .Process(
                RazorSourceDocument.Create(
                    EnhanceTemplateWithRazorEngineCompilationOptions(template, razorEngineCompilationOptions), 
                    fileName), 
                null,
                new List<RazorSourceDocument>(),
                new List<TagHelperDescriptor>());

        var syntaxTree = CSharpSyntaxTree.ParseText(compilereResult.GetCSharpDocument().GeneratedCode);

        var compilation = CSharpCompilation.Create(
            fileName,
            [syntaxTree],
            razorEngineCompilationOptions.ReferencedAssemblies.Select(static assembly =>
            {
                unsafe
                {
                    // References are built from metadata already loaded in memory for each
                    // assembly, without needing a file path on disk.
                    assembly.TryGetRawMetadata(out byte* metadataBlob, out int length);
                    var moduleMetadata = ModuleMetadata.CreateFromMetadata((nint)metadataBlob, length);
                    var assemblyMetadata = AssemblyMetadata.Create(moduleMetadata);
                    return assemblyMetadata.GetReference();
                }
            }).Concat(razorEngineCompilationOptions.MetadataReferences).ToList(),
            new(OutputKind.DynamicallyLinkedLibrary, nullableContextOptions: NullableContextOptions.Disable)
        );

        MemoryStream memoryStream = new MemoryStream();
        var emitResult = compilation.Emit(memoryStream);
            
        // The exception message carries only the first diagnostic, but all diagnostics and the
        // generated C# are attached for inspection.
        if (!emitResult.Success)
        {
            var errors = emitResult.Diagnostics.ToList();
            var ex = new RazorEngineCompilationException(new ApplicationException($"Compile error: {errors.FirstOrDefault()}")) { Errors = errors, GeneratedCode = compilereResult.GetCSharpDocument().GeneratedCode };

            throw ex;
        }

        // Rewound so that whoever consumes the stream reads the assembly from its start.
        memoryStream.Position = 0;
        return memoryStream;
    }

    /// <summary>
    /// Warms the cache by compiling every stub's template; the returned keys are discarded. Each
    /// group key is passed as both diagram type and namespace, so the "Aggregated" group gets the
    /// same suffixed keys that RenderGraphNode produces.
    /// </summary>
    public void ProcessElementGroups()
    {
        foreach (KeyValuePair<string, List<XElement>> kvp in _EAStubElements)
        {
            foreach (var element in kvp.Value)
            {
                GetSvgTemplateRendererString(kvp.Key, element, kvp.Key);
            }
        }
    }

    /// <summary>
    /// The ! operators only silence nullable warnings; a missing StyleSheet element yields null.
    /// </summary>
    public XElement GetStyleSheetElement() => _eaShapeScript.Root!.Element(StyleSheetElementName)!;

    /// <summary>
    /// With no sourceElement this is a lookup only and throws if the key was never compiled; with
    /// one, it compiles on first use. T is not part of the key, so the first compile fixes the
    /// model type.
    /// </summary>
    private static CustomCompiledTemplate GetSvgTemplateRenderer<T>(string key, XElement? sourceElement = default)
    {
        if (sourceElement is null)
        {
            if (_compiledTemplateRepository.TryGetValue(key, out var template))
            {
                return template;
            }
            throw new ArgumentException("key " + key + " does not exist");
        }
        return _compiledTemplateRepository.GetOrAdd(key, _ =>
        {
            // Child nodes are concatenated as XML text into the group wrapper, then the stub
            // separator is swapped for the C# one before compiling.
            string templateText = string.Format(ElementGroupTemplate, string.Concat(sourceElement.Nodes())).Replace(StringConstants.StubSeparator, StringConstants.CSharpSeparator);
            return CompileTemplate<CustomTemplateBase<T>>(templateText, parentRazorEngineCompilationOptions =>
            {
                parentRazorEngineCompilationOptions.AddAssemblyReference(typeof(ContentExtensions));
                parentRazorEngineCompilationOptions.AddAssemblyReference(typeof(Math));
                parentRazorEngineCompilationOptions.AddAssemblyReference(typeof(IMyDiagram));
                parentRazorEngineCompilationOptions.AddUsing(StringConstants.UsingSystem);
                parentRazorEngineCompilationOptions.AddUsing(StringConstants.UsingSystemText);
            });
        }); 
    }
    
    /// <summary>
    /// Relies on the constructor having cached the style sheet template. The output is wrapped as
    /// CDATA rather than parsed, so it need not be well-formed XML.
    /// </summary>
    public XElement RenderDiagram(IMyDiagram diagram)
    {
        CustomCompiledTemplate template = GetSvgTemplateRenderer<IMyDiagram>(_diagramRendererKey);

        string svgElementString = template.Run(diagram);
        return new XElement("diagramrenderer", new XAttribute("result", "success"), new XCData(svgElementString));
    }
    
    public XElement RenderGraphNode(IMyGraphNode node, List<XAttribute> attributes, IMyDiagram diagram)
    {
        // The diagram type's group is searched first; lastNs records which group matched, because
        // Aggregated keys include it.
        string? lastNs = diagram.DiagramType.ToString();
        XElement? element = GetStubElement(attributes.ToList(), lastNs);

        if (element is null)
        {
            // Fallback: a match in the default group, else the default Vars element whose EAType
            // equals ClassDiagramLayouter.DefaultLabel.
            lastNs = null;
            
            element = GetStubElement(attributes.ToList()) ?? _EAStubElements[string.Empty].FirstOrDefault(x => x.Attribute("EAType")?.Value == ClassDiagramLayouter.DefaultLabel);
        }

        if (element is null)
        {
            throw new Exception(StringConstants.StubNotFoundNamespace);
        }

        DiagramTypes diagramType = diagram.DiagramType;
        string svgRendererString = GetSvgTemplateRendererString(diagramType.ToString(), element, lastNs);

        // The template runs under the invariant culture so that numbers it formats use '.'
        // decimals, as SVG requires. The finally block restores the caller's culture even if the
        // run or the parse throws.
        CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string svgElementString = GetSvgTemplateRenderer<IMyGraphNode>(svgRendererString).Run(node).Replace(StringConstants.SvgOutputSearch, StringConstants.SvgOutputReplacement);
            // The output must be a single well-formed element; the outer g wrapper from
            // ElementGroupTemplate provides the root.
            element = XElement.Parse(svgElementString);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
        }

        return element;
    }
    
    private static string GetSvgTemplateRendererString(string diagramType, XElement element, string? lastNamespace)
    {
        // Sorting attributes by name makes the key independent of attribute order: b="2" a="1"
        // gives "a:1,b:2".
        string returnValue = $"{string.Join(",", element.Attributes().OrderBy(static x => x.Name.ToString(), StringComparer.Ordinal).Select(static x => $"{x.Name}:{x.Value}"))}";

        // Only for Aggregated diagrams is the matched group name appended, e.g. "a:1" becomes
        // "a:1Aggregated". A null namespace appends nothing, so identical attribute sets in other
        // groups share one template.
        if (diagramType == "Aggregated")
        {
            returnValue += lastNamespace;
        }
        
        GetSvgTemplateRenderer<IMyGraphNode>(returnValue, element);

        return returnValue;
    }

    private XElement? GetStubElement(List<XAttribute> attributes, string ns = "")
    {
        if (!_EAStubElements.TryGetValue(ns, out List<XElement>? value))
        {
            return null;
        }
        // An element matches when it has every requested attribute with an equal value; extra
        // attributes are allowed, and an empty request matches the group's first element.
        return value.FirstOrDefault(element => attributes.All(required => element.Attributes().Any(attribute => attribute.Name == required.Name && attribute.Value == required.Value)));
    }
}
