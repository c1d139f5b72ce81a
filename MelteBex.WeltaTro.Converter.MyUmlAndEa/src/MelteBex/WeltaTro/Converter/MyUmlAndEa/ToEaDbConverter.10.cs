/*
 * These overrides each turn one kind of source UML element into its target database form by
 * setting fields on the shared conversion data: the element type, the table, the object or
 * connector kind, meta info and field values. Some also queue extra references or records through
 * AddToReturn. Comment conversion decides its placeholder text and skip flags from which tags
 * carry values. ConditionalNode conversion walks its owned activity items and emits a template
 * record plus optional cross-reference updates for each. Every method shown returns true.
 */
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
	{
		/// <summary>
		/// Copies values for three column and table pairs through ApplyTableValues; unlike its
		/// siblings it sets no type, table or object kind.
		/// </summary>
		protected override bool Convert_ClearStructuralFeatureAction(ToEaDBConversionData data)
        {
			ApplyTableValues(data, "ParentID", "t_datatype");
			ApplyTableValues(data, "ClassifierID", "t_classifierterm");
			ApplyTableValues(data, "Object_ID", "t_attribute");

			return true;
        }
		protected override bool Convert_Collaboration(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.Collaboration;
            data.Table = EaTable.t_object;
            data.ObjectType = "Collaboration";

            return true;
        }

        protected override bool Convert_CollaborationUse(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.CollaborationUse;
            data.ObjectType = "Object";
            data.Table = EaTable.t_object;

            return true;
        }

		protected override bool Convert_CombinedFragment(ToEaDBConversionData data)
		{
			data.Type = AllEaTypes.CombinedFragment;
			data.ObjectType = "InteractionFragment";
			// The interactionOperator property goes through ToEnumItemValue with e_loop as its
			// second argument, then is written in invariant form so the stored text does not vary
			// with the current culture.
			data.New.SetMetaInfo("InteractionOperatorKind",
				data.Original.GetProperty("interactionOperator")
				.ToEnumItemValue(InteractionOperatorKind.e_loop).ToInvariantString());

			return true;
		}
		protected override bool Convert_CommunicationPath(ToEaDBConversionData data)
		{
			data.Type = AllEaTypes.CommunicationPath;
			data.ConnectorType = "Communication";

			return true;
		}

		protected override bool Convert_Comment(ToEaDBConversionData data)
		{
			// Only set by a non-empty documentation tag; a body tag alone leaves it false.
			bool hasBodyTag = false;
			data.Table = EaTable.t_object;
			data.ObjectType = "Note";
			data.Type = AllEaTypes.Note;

			// Each non-empty documentation tag value is cast to an Identifier and queued as an
			// EAStub.body reference; empty values are skipped.
			foreach (var item in data.Original.Object.GetTags(TaggedValueNames.Qualify("documentation", "EAStub", "Comment")))
			{
				if (!string.IsNullOrEmpty(item.Value))
				{
					hasBodyTag = true;
					data.AddToReturn(new IntermediateReference(data.Identifier, (Identifier)item.Value, "EAStub.body"));
				}
			}
			// Any non-empty body tag also sets SkipPdata2, even when several such tags exist.
			foreach (var item in data.Original.Object.GetTags(TaggedValueNames.Qualify("body", "EAStub", "Comment")))
			{
				if (!string.IsNullOrEmpty(item.Value))
				{
					data.SkipPdata2 = true;
					data.AddToReturn(new IntermediateReference(data.Identifier, (Identifier)item.Value, "body"));
				}
			}
			// Without any documentation value, pdata.data2 receives placeholder text and
			// SkipPdata4 is set.
			if (!hasBodyTag)
			{
				data.New.SetMetaInfo("pdata.data2", "Stub string");
				data.SkipPdata4 = true;
			}
			return true;
		}

		protected override bool Convert_Component(ToEaDBConversionData data)
		{
			// StereotypeEx is split at semicolons, so "a;b" is stored as two items.
			data.Table = EaTable.t_object; data.ObjectType = "Component"; data.Type = AllEaTypes.Component; data.SetField("StereotypeEx", StringTools.Split(data.Original.GetProperty("StereotypeEx"), new string[] { ";" }));
			return true;
		}

		/// <summary>
		/// Accepts the element without changing the conversion data.
		/// </summary>
		protected override bool Convert_ComponentRealization(ToEaDBConversionData data)
		{
			return true;
		}

		protected override bool Convert_ConditionalNode(ToEaDBConversionData data)
        {
			data.Table = EaTable.t_object;
			// Author and Owner are read with "DefaultAuthor" as the second argument to
			// GetProperty, and a fixed value string is applied to t_object.
			data.New.SetMetaInfo("tpos", "-11"); data.ObjectType = "Object"; data.SetField("Author", data.Original.GetProperty("Author", "DefaultAuthor")); data.SetField("Owner", data.Original.GetProperty("Owner", "DefaultAuthor")); data.Type = AllEaTypes.ConditionalNode; ApplyTableValues(data, ".ObjectTypeString=\"Activity\";ObjectType=10;PDATA1=\"\";PackageID=22;CreatedDate=2024-04-11 12:47:07;", "t_object");
			
			// Owned items whose UML type is not CONSTRUCT_ACTIVITY are skipped.
			foreach (var item in SourceRepository.GetOwned(data.Identifier))
            {
				var diagram = SourceRepository.GetObject(item);
				if(diagram.GetUmlType() != AllUmlTypes.CONSTRUCT_ACTIVITY)
                {
					continue;
                }
				// The diagram identifier's Id fills both numbered placeholders in the template.
				var templateParameters = string.Format("<?xml version=\"1.0\"?><XMI xmlns:UML=\"gr.sparx\" timestamp=\"{0}\" xmi.version=\"1.1\"><XMI.header><XMI.documentation><XMI.exporter>Enterprise Architect</XMI.exporter><XMI.exporterVersion>2.5</XMI.exporterVersion></XMI.documentation></XMI.header><XMI.content><UML:TemplateParameter xmi.id=\"EABID\" name=\"FinalMerge\" display=\"1\" expanded=\"true\"><UML:TemplateParameter.multiplicity><UML:Multiplicity><UML:Multiplicity.range><UML:MultiplicityRange lower=\"1\" upper=\"1\" /></UML:Multiplicity.range></UML:Multiplicity></UML:TemplateParameter.multiplicity><UML:TemplateParameter.defaultElement><UML:Element xmi.idref=\"{1}\" xmi.type=\"uml:Diagram\" name=\"\" scope=\"public\" /></UML:TemplateParameter.defaultElement></UML:TemplateParameter></XMI.content></XMI>", diagram.Identifier.Id, diagram.Identifier.Id, diagram.GetPropertyValue("name", "Name", ""));
				// The filled template is queued as a new t_object record keyed by the diagram's
				// id.
				data.AddToReturn(Create(data.New.Object, EaTable.t_object, "TemplateParameter", diagram.Identifier.Id, "TemplateBinding", templateParameters, null, null));

				// Targets of body references are joined with newlines, so two targets give
				// "id1\nid2"; with none the string is empty and no update is queued.
				var bodies = string.Join("\n", SourceRepository.GetOutReferences(item, "body").Select(it => it.Identifier));
				if (bodies != "")
				{
					data.AddToReturn(Update(data.New, EaTable.t_xref, "Style", bodies, item.Id));
				}
				// The same pattern maps body2 to Multiplicity, body3 to Position, body4 to
				// Extensions and body5 to StyleEx.
				var bodies2 = string.Join("\n", SourceRepository.GetOutReferences(item, "body2").Select(it => it.Identifier));
				if (bodies2 != "")
				{
					data.AddToReturn(Update(data.New, EaTable.t_xref, "Multiplicity", bodies2, item.Id));
				}
				var bodies3 = string.Join("\n", SourceRepository.GetOutReferences(item, "body3").Select(it => it.Identifier));
				if (bodies3 != "")
				{
					data.AddToReturn(Update(data.New, EaTable.t_xref, "Position", bodies3, item.Id));
				}
				var bodies4 = string.Join("\n", SourceRepository.GetOutReferences(item, "body4").Select(it => it.Identifier));
				if (bodies4 != "")
				{
					data.AddToReturn(Update(data.New, EaTable.t_xref, "Extensions", bodies4, item.Id));
				}
				var bodies5 = string.Join("\n", SourceRepository.GetOutReferences(item, "body5").Select(it => it.Identifier));
				if (bodies5 != "")
				{
					data.AddToReturn(Update(data.New, EaTable.t_xref, "StyleEx", bodies5, item.Id));
				}
				// Only the first outsideBecause2D reference is used; when present, a t_xref record
				// linking the item to that target is queued.
				var considerOutsideBecause2D = SourceRepository.GetOutReferences(item, "outsideBecause2D").FirstOrDefault()?.Identifier;
				if (considerOutsideBecause2D != null)
				{
					data.AddToReturn(Create(data.New.Object, EaTable.t_xref, "InOutControl", "True", item.Id, considerOutsideBecause2D.Id, "{A1A1A1A1-100E-481d-801D-ACD5FC58D001}", null));
				}
			}

			// Succeeds whether or not any owned activity item matched.
			return true;
		}
	}
}
