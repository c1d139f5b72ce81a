/*
 * Converts objects read from an EA-style source repository into UML intermediate elements.
 * GetElements(Identifier) looks the object up in SourceRepository and hands it to the object
 * overload. ConvertSingle first copies the name and notes through SetBasicValues, then asks ftb,
 * which LoadTypes fills from methods marked with ConverterTypeRegistration, for a handler for the
 * source table. Each handler writes table-specific properties and tags onto data.New, most call
 * SetOtherBasicValues for the shared comment, life state and source tag, and they finish by
 * calling ApplyMapping. Helper methods build named child objects together with the references that
 * link them to a parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Returns an empty list when name is null or empty, so callers can merge the result
        /// without checking it. Otherwise it builds a new object that carries the name, plus a
        /// reference from that object back to parentId, plus a forward reference from the parent
        /// under propertyName when foreignParent is true. Example: name "Foo" gives 3 elements with
        /// foreignParent true and 2 with false, while "" gives 0.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateReferenceIfNeeded(Identifier parentId, string name ,string propertyName, bool foreignParent = true)
        {
            var list = new List<IIntermediateElement>();
            if (string.IsNullOrEmpty(name))
            {
                return list;
            }
            // The id is computed from the parent id and the property name, so one parent gets a
            // separate id for each property name.
            var referenceGuidString = GuidGenerator.GetGuid(parentId.Id, propertyName);
            var conversionObject = CreateConversionObject(referenceGuidString, (AllUmlTypes)72);
            conversionObject.SetProperty("$##Name", name);
            list.Add(conversionObject.Object);
            // Back-link from the created object to its parent, added in every non-empty case.
            list.Add(new IntermediateReference(referenceGuidString, parentId, "$##Reference"));
            if (foreignParent)
            {
                // Without this forward link, the parent has no property entry that points at the
                // new object.
                list.Add(new IntermediateReference(parentId, referenceGuidString, propertyName));
            }
            return list;
        }
    
        /// <summary>
        /// Passes a fixed UML type value to a CreateReferenceIfNeeded overload that takes a type;
        /// the tag helper below differs only in the type value it passes.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateDocumentationIfNeeded(Identifier parentId, string propertyValue, string propertyName, bool foreignParent = true)
        {
            return CreateReferenceIfNeeded(parentId, propertyValue, (AllUmlTypes)182, propertyName, foreignParent);
        }
        private IEnumerable<IIntermediateElement> CreateTagIfNeeded(Identifier parentId, string propertyValue, string propertyName, bool foreignParent = true)
        {
            return CreateReferenceIfNeeded(parentId, propertyValue, (AllUmlTypes)59, propertyName, foreignParent);
        }

        /// <summary>
        /// ToList runs GetElements once and hands back a finished list, so the conversion does not
        /// run again each time the caller enumerates.
        /// </summary>
        public IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            var elements = GetElements(intermediateObject).ToList();
            return elements;
        }

        /// <summary>
        /// Gives an empty list rather than null when the repository has no object for the
        /// identifier.
        /// </summary>
        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            var intermediateObject = SourceRepository.GetObject(identifier);
            if (intermediateObject == null)
            {
                return new List<IIntermediateElement>()
                    ;
            }

            var elements = GetElements(intermediateObject);
            return elements;
        }

        /// <summary>
        /// Finds the first cross-reference entry whose identifier id equals weltaTroId and whose
        /// Client property equals type, then reads its Supplier value. When no entry matches or the
        /// value is null, weltaTroId itself is returned, so the result is never null for a non-null
        /// input. The strings become an Identifier through an implicit conversion.
        /// </summary>
        public Identifier GetExternalIdFromXRef(ToUmlConversionData data, string weltaTroId, string type)
        {
            var intermediateObject =
                data.XRefEntries.FirstOrDefault(e =>
                    e.Identifier.Id == weltaTroId && e.GetPropertyValue("$##Client") == type);
            var res = intermediateObject?.GetPropertyValue("$##Supplier", "$##Value");
            if (res == null)
            {
                return weltaTroId;
            }
            return res;
        }

        /// <summary>
        /// Builds the table-to-handler lookup from the methods registered with
        /// ConverterTypeRegistration, keyed by EaTable.
        /// </summary>
        private void LoadTypes()
        {
            ftb = LoadRegisteredTypes<EaTable, ToUmlConversionData>();
        }
        /// <summary>
        /// SetBasicValues runs before the lookup, so a table with no registered handler still gets
        /// a name and notes and is reported as converted (true). Otherwise the handler's own result
        /// is returned.
        /// </summary>
        private bool ConvertSingle(ToUmlConversionData data)
        {
            SetBasicValues(data);
            var func = ftb(data.Table);
            if (func == null)
            {
                return true;
            }
            return func(data);
        }

        private bool SetBasicValues(ToUmlConversionData data)
        {
            // Reads Alias and gives the Name value as the second argument, which serves as its
            // default.
            var name = data.Original.GetProperty("Alias",
                data.Original.GetProperty("Name"));
            // Notes default to an empty string.
            data.New.SetProperty("Notes", data.Original.GetProperty("Notes", string.Empty));
            data.New.SetProperty("$##Name", name);
            return true;
        }

        /// <summary>
        /// Shared tail for most handlers: it sets the given comment, a fixed "Running" life state
        /// and the ea_guid tag, and it always returns true.
        /// </summary>
        private bool SetOtherBasicValues(ToUmlConversionData data, string comment)
        {
            data.New.SetProperty("$##Comment", comment);
            data.New.SetProperty("$##LifeState", "Running");
            data.New.SetTag("ea_guid", "$##Source");
            return true;
        }

        [ConverterTypeRegistration((EaTable)39)] 
        private bool BAKPackage(ToUmlConversionData data)
        {
            // This handler does not call SetOtherBasicValues. It overwrites the name that
            // SetBasicValues already set with NickName and clears comment and description itself.
            data.New.SetProperty("$##Monikers", data.Original.GetProperty("NType"));
            data.New.SetProperty("$##Name", data.Original.GetProperty("NickName"));
            data.New.SetProperty("$##Comment", string.Empty);
            data.New.SetProperty("$##Description", string.Empty);
            data.New.SetTag("ea_guid", "$##Source");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Package, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)51)] 
        private bool BAKAttribute(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Default", data.Original.GetProperty("Default"));
            SetOtherBasicValues(data, string.Empty);
            // The Type extractor reads the source Type column, with an empty default.
            ApplyMapping(data, "Type", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Attribute, new[]
            {
                new ConverterValueExtractor("$##Type", () => data.Original.GetProperty("Type"), "")
            }));
            return true;
        }

        [ConverterTypeRegistration((EaTable)54)] 
        private bool BAKConnector(ToUmlConversionData data)
        {
            // The raw Connector_Type is copied here and is also the key passed to ApplyMapping.
            data.New.SetProperty("$##ConnectorKind", data.Original.GetProperty("Connector_Type"));
            SetOtherBasicValues(data, string.Empty);
            ApplyMapping(data, "Connector_Type", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Connector, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)41)]
        private bool BAKXRefConverter(ToUmlConversionData data)
        {
            SetOtherBasicValues(data, string.Empty);
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.XRef, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)93)]
        private bool BAKDiagram(ToUmlConversionData data)
        {
            data.New.SetProperty("$##GenType", "getType");
            SetOtherBasicValues(data, string.Empty);
            var features = new List<ConverterValueExtractor>()
            {
                new ConverterValueExtractor("$##DiagramKind",
                    () => data.Original.GetProperty("Diagram_Type"), "$##Default")
            };
            // FqName is added only for diagrams owned directly by the root; other diagrams get
            // DiagramKind alone.
            if (SourceRepository.GetOwner(data.Identifier) == ReferenceData.Instance.Root)
            {
                features.Add(new ConverterValueExtractor("$##FqName", () => data.Original.GetProperty("Package"), ""));
            }
            ApplyMapping(data, "Monikers", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Diagram, features.ToArray()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)34)]
        private bool BAKClass(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Abstract", data.Original.GetProperty("Abstract"));
            // Final and Version are stored as tags, while Abstract stays a property.
            data.New.SetTag("Final", data.Original.GetProperty("Final"));
            data.New.SetTag("Version", data.Original.GetProperty("Version"));
            SetOtherBasicValues(data, "Class");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Class, new[]
            {
                new ConverterValueExtractor("$##Note", () => data.Original.GetProperty("Note"), "")
            }));
            return true;
        }

        [ConverterTypeRegistration((EaTable)90)] 
        private bool BAKComponent(ToUmlConversionData data)
        {
            // Header1 from the source row is stored under HResult.
            data.New.SetProperty("$##HResult", data.Original.GetProperty("Header1"));
            SetOtherBasicValues(data, "Component");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Component, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)83)]
        private bool BAKCompositeDiagram(ToUmlConversionData data)
        {
            // This handler reads CreatedDate into HResult, while the component handler reads
            // Header1.
            data.New.SetProperty("$##HResult", data.Original.GetProperty("CreatedDate"));
            data.New.SetProperty("$##Version", data.Original.GetProperty("Version"));
            SetOtherBasicValues(data, "CompositeDiagram");
            // No PropertyMapping is built here; null is passed to ApplyMapping.
            ApplyMapping(data, "Documentation", null);
            return true;
        }

        [ConverterTypeRegistration((EaTable)73)]
        private bool BAKEnumeration(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Abstract", data.Original.GetProperty("Abstract"));
            SetOtherBasicValues(data, "Enumeration");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Enumeration, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)72)]
        private bool BAKInterface(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Abstract", data.Original.GetProperty("Abstract"));
            data.New.SetProperty("$##Version", data.Original.GetProperty("Version"));
            SetOtherBasicValues(data, "Interface");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Interface, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)86)]
        private bool BAKNote(ToUmlConversionData data)
        {
            // The source Note goes into Documentation, and the mapping is applied under
            // NoteTargets instead.
            data.New.SetProperty("$##Documentation", data.Original.GetProperty("Note"));
            SetOtherBasicValues(data, "Note");
            ApplyMapping(data, "NoteTargets", new PropertyMapping(data.Original.GetProperty, PropertyMapping.Note, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)66)]
        private bool BAKPackageBox(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Stereotypes", data.Original.GetProperty("Stereotype"));
            // ClassifierID is copied as it is into NestedClassifier.
            data.New.SetProperty("$##NestedClassifier", data.Original.GetProperty("ClassifierID"));
            SetOtherBasicValues(data, "PackageBox");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.PackageBox, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)31)]
        private bool BAKPackageContainment(ToUmlConversionData data)
        {
            // The start and end object ids become the source and target of the containment.
            data.New.SetProperty("$##Source", data.Original.GetProperty("Start_Object_ID"));
            data.New.SetProperty("$##Target", data.Original.GetProperty("End_Object_ID"));
            SetOtherBasicValues(data, "PackageContainment");
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.PackageContainment, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)38)]
        private bool BAKPackageImport(ToUmlConversionData data)
        {
            // Alias becomes the import name, so it appears both here and as the name that
            // SetBasicValues chose.
            data.New.SetProperty("$##ImportAs", data.Original.GetProperty("Alias"));
            data.New.SetProperty("$##Description", string.Empty);
            SetOtherBasicValues(data, "PackageImport");
            ApplyMapping(data, "ImportedPackage", new PropertyMapping(data.Original.GetProperty, PropertyMapping.PackageImport, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)44)]
        private bool BAKPackageProperty(ToUmlConversionData data)
        {
            // The label is cleared, and the mapping is applied under Tags.
            data.New.SetProperty("$##Label", string.Empty);
            SetOtherBasicValues(data, "Property");
            ApplyMapping(data, "Tags", new PropertyMapping(data.Original.GetProperty, PropertyMapping.PackageProperty, Array.Empty<ConverterValueExtractor>()));
            return true;
        }

        [ConverterTypeRegistration((EaTable)55)]
        private bool BAKReferencedElement(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Classifier", data.Original.GetProperty("Classifier"));
            SetOtherBasicValues(data, "ReferencedElement");
            // Source and target are supplied as extractors with empty defaults, not set as direct
            // properties as in the containment handler.
            ApplyMapping(data, "Documentation", new PropertyMapping(data.Original.GetProperty, PropertyMapping.ReferencedElement, new[]
            {
                new ConverterValueExtractor("$##Source", () => data.Original.GetProperty("Start_Object_ID"), ""),
                new ConverterValueExtractor("$##Target", () => data.Original.GetProperty("End_Object_ID"), "")
            }));
            return true;
        }

        [ConverterTypeRegistration((EaTable)65)]
        private bool BAKTypedElement(ToUmlConversionData data)
        {
            data.New.SetProperty("$##Type", data.Original.GetProperty("Type"));
            // Multiplicity is written as a nested Value entry under Multiplicity.
            data.New.SetProperty("$##Multiplicity", "$##Value", data.Original.GetProperty("Multiplicity"));
            SetOtherBasicValues(data, "TypedElement");
            ApplyMapping(data, "Documentation", null);
            return true;
        }

        [ConverterTypeRegistration((EaTable)22)]
        private bool BAKIgnored(ToUmlConversionData data)
        {
            // Sets nothing beyond the base values and returns whatever WithYieldBreak reports.
            return data.WithYieldBreak();
        }

        [ConverterTypeRegistration((EaTable)95)]
        private bool BAKRoot(ToUmlConversionData data)
        {
            // A fixed name "Model" replaces whatever SetBasicValues wrote.
            data.New.SetProperty("$##Name", "Model");
            data.New.SetProperty("$##Kind", "Root");
            IReadOnlyIntermediateObject original = data.Original.Object;
            // Each source tag is copied with an "ea_" prefix; for example, a tag "author" becomes
            // "ea_author".
            foreach (var tag in original.Tags)
            {
                data.New.SetTag("ea_" + tag.Name, tag.Value);
            }
            ApplyMapping(data, "Model", null);
            // The UML type is set after the mapping and before the object is queued for return.
            MyUmlTypeProvider.SetUmlType(data.New.ObjectBuilder, SourceRepository, this);
            data.AddToReturn(data.New.Object);
            // The root object is returned together with a reference that places it under
            // ReferenceData.Instance.Root as its owner.
            data.AddToReturn(new IntermediateReference(data.Identifier, ReferenceData.Instance.Root, "$##Owner"));
            return data.WithYieldBreak();
        }

    }
}
