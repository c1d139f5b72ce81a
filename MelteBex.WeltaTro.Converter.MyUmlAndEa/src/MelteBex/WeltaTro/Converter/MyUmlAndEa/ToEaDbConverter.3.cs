/*
 * Turns intermediate UML objects into rows for the EA database tables. xtv gathers extension
 * points and a stereotype id list for a table, and xtw reads an owned update value. GetElements
 * looks up an object and hands it to xsg, and StoreExternalIdInXrefEntry adds a t_xref object plus
 * two references to the conversion result. Each table handler tagged with
 * ConverterTypeRegistration copies properties and tags from data.Original onto data.New and
 * returns true. xtz must assign upc before xua can run the per-table check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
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
		/// Returns the elements that xtg builds for the table's stereotype list, and hands back the
		/// joined extension points through the out parameter.
		/// </summary>
		private IEnumerable<IIntermediateElement> xtv(IConversionObject conversionObject, List<Identifier> stereotypeIds,
			EaTable table, out string extensionPoints)
		{
			// Holds only the non-empty extension points, kept in the order of stereotypeIds.
			List<string> extensionPointList = new List<string>();
			foreach (Identifier stereotypeId in stereotypeIds)
			{
				IIntermediateObject stereotype = SourceRepository.GetObject(stereotypeId);
				// Ids that the repository cannot resolve are skipped without error and add no
				// extension point.
				if (stereotype != null)
				{
					string extensionPoint = stereotype.GetPropertyValue(MyUmlProfile.Stereotypes.WeltaTro.Profile,
						MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.ExtensionPoint, string.Empty);
					// An empty value means the stereotype has no extension point, so it is left
					// out of the delimited string.
					if (!string.IsNullOrEmpty(extensionPoint))
					{
						extensionPointList.Add(extensionPoint);
					}
				}
			}

			// If no stereotype gives an extension point, this is an empty string rather than null.
			extensionPoints = string.Join(ExtensionPointDelimiter, extensionPointList);
			string separator = ";";
			// Empty ids are dropped before joining, so ids "a", "", "b" give "a;b" with no doubled
			// separator.
			IEnumerable<string> stereotypeIdValues = stereotypeIds.Select(stereotypeId => stereotypeId.Id)
				.Where(value => !string.IsNullOrEmpty(value));
			string stereotypeList = string.Join(separator, stereotypeIdValues);
			// The joined id list goes to xtg as the value of the EATable Stereotypes property,
			// together with the validation element types.
			return xtg(conversionObject, table, MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Stereotypes,
				stereotypeList, MyUmlProfile.Stereotypes.Validation.ElementTypes);
		}
		
		/// <summary>
		/// Looks among the identifier's owned objects for the one whose id equals the EATable
		/// UpdateValue name, and reads its value specification.
		/// </summary>
		private string xtw(Identifier identifier)
		{
			// A null identifier gives an empty string, while a missing update value object below
			// gives null, so callers can tell the two cases apart.
			if (identifier == null)
			{
				return "";
			}

			IIntermediateObject updateValueObject = SourceRepository.GetOwnedObjects(identifier).FirstOrDefault(ownedObject =>
				ownedObject.Identifier.Id == MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.UpdateValue);
			if (updateValueObject == null)
			{
				return null;
			}

			// Only the first matching owned object is read, and the repository resolves its value
			// specification.
			string value = updateValueObject.Identifier.GetOwnedValueSpecificationValue(SourceRepository);
			return value;
		}
		
		/// <summary>
		/// Entry point that resolves the identifier in the source repository before conversion.
		/// </summary>
		public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
		{
			IIntermediateObject element = SourceRepository.GetObject(identifier);
			// An unknown identifier gives an empty sequence instead of null, so callers can
			// enumerate the result directly.
			if (element == null)
			{
				return Enumerable.Empty<IIntermediateElement>();
			}

			return xsg(element);
		}

		/// <summary>
		/// Records a cross-reference row linking the converted object to an external id, and adds
		/// the row and its references to the data's return set.
		/// </summary>
		public void StoreExternalIdInXrefEntry(ToEaDBConversionData data, string externalId, string weltaTroId,
			string type)
		{
			// Equal ids need no mapping, so nothing is added to the return set.
			if (externalId == weltaTroId)
			{
				return;
			}
			
			MetaInfoBuilder metaInfo = new MetaInfoBuilder();
			// The meta info marks the new object as a t_xref row and sets its kind tag.
			metaInfo.AddOrUpdateInfoTag(Profile, EaTable.t_xref.ToInvariantString());
			metaInfo.AddOrUpdateInfoTag(_XrefKind, _XrefKindValue);
			// The xref id is built from the profile id, the literal "Stereotype", the type and
			// both ids, so each type and id pair has its own identifier.
			Identifier xrefId = GuidGenerator.GetGuid(MelteBex.WeltaTro.MyUmlProfile.ProfileId, "Stereotype", type, weltaTroId, externalId);
			ConversionObjectBuilder xref = new ConversionObjectBuilder(xrefId, metaInfo, Options);
			xref.SetProperty(_XrefName, "Stereotype");
			xref.SetProperty(_Remarks, string.Empty);
			xref.SetProperty(_XrefType, type);
			xref.SetProperty(_NType, string.Empty);
			xref.SetProperty(_My, "WeltaTro");
			// The client column holds the original object's id, and the diagram and class columns
			// hold the WeltaTro id and the external id.
			xref.SetProperty(_Client, data.Original.Identifier.Id);
			xref.SetProperty(_Diagram, weltaTroId);
			xref.SetProperty(_ExtPointFlag, string.Empty);
			xref.SetProperty(_Behavior, string.Empty);
			xref.SetProperty(_Update, string.Empty);
			xref.SetProperty(_Class, externalId);
			// The xref object is added before the references that point from it to the original
			// object.
			data.AddToReturn(xref.Object);
			// Two references with different kinds are added, both from the xref id to the original
			// object's id.
			data.AddToReturn(new IntermediateReference(xrefId, data.Original.Identifier.Id, "IntermediateReference"));
			data.AddToReturn(new IntermediateReference(xrefId, data.Original.Identifier.Id, _XrefReference));
		}

		/// <summary>
		/// Fills the upc lookup that xua calls, so this has to run first.
		/// </summary>
		private void xtz()
		{
			upc = LoadRegisteredTypes<EaTable, ToEaDBConversionData>();
		}

		/// <summary>
		/// Runs the check registered for the table, if there is one.
		/// </summary>
		private bool xua(EaTable table, ToEaDBConversionData data)
		{
			var check = upc(table);
			// A table with no registered check counts as success and the check is never called.
			return check == null || check(data);
		}
		
		/// <summary>
		/// Container rows take the X and Y axis values as properties and the StaticLowerBound tag
		/// as the upper bound, with an empty default.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_container)]
		private bool xub(ToEaDBConversionData data)
		{
			data.New.SetProperty(_AxisX, data.Original.GetProperty(_XAxis, string.Empty));
			data.New.SetProperty(_AxisY, data.Original.GetProperty(_YAxis, string.Empty));
			data.New.SetProperty(_UpperBound,
				data.Original.GetTag(_StaticLowerBound, ""));
			return true;
		}
		
		/// <summary>
		/// Action rows copy two properties and several EATable tags; user and status fall back to
		/// the profile defaults.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_action)]
		private bool xuc(ToEaDBConversionData data)
		{
			data.New.SetProperty(_Object_ID, data.Original.GetProperty(_OverrideJoinType, string.Empty));
			data.New.SetProperty(_DestSeqMessageRole, data.Original.GetProperty(_DestIsOnDifferentDiagram, string.Empty));
			data.New.SetProperty(_ExtendedFlags,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable
					.ExternalId));
			data.New.SetProperty(_FontStatus,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.User,
					MyUmlProfile.DefaultUsername));
			data.New.SetProperty("CheckedOutAt",
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Locked));
			data.New.SetProperty(_DiagramName,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Status,
					MyUmlProfile.DefaultStatus));
			data.New.SetProperty(_Approval,
				data.Original.GetTag(_ApprovalTag, MyUmlProfile.DefaultStatus));
			// A missing timestamp tag falls back to the current UTC time formatted as
			// year-month-day hours:minutes:seconds:microseconds, and the value is passed through
			// nvt.hsm before it is stored.
			data.New.SetProperty("StateKey",
				nvt.hsm(data.Original.GetTag(_TimeStamp,
					DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss:ffffff"))));
			return true;
		}
		
		/// <summary>
		/// Class style rows copy two properties and three tags whose tag names nvx.xvt builds from
		/// the target name, _FontColorAreaB and _ValueTags.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_classstyle)]
		private bool xud(ToEaDBConversionData data)
		{
			data.New.SetProperty(_FontColorAreaB, data.Original.GetProperty(_ValueID, string.Empty));
			data.New.SetProperty(_FontColorAreaT, data.Original.GetProperty(_StyleAreaT, string.Empty));
			data.New.SetProperty(_FontColorAlign,
				data.Original.GetTag(nvx.xvt(_FontColorAlign, _FontColorAreaB, _ValueTags)));
			data.New.SetProperty(_FontStyle,
				data.Original.GetTag(nvx.xvt(_FontStyle, _FontColorAreaB, _ValueTags)));
			// Only this tag has an explicit empty default; the two before it use the one-argument
			// GetTag.
			data.New.SetProperty(_FontColorText,
				data.Original.GetTag(nvx.xvt(_FontColorText, _FontColorAreaB, _ValueTags), string.Empty));
			return true;
		}
		
		/// <summary>
		/// Condition rows copy the relation type unchanged and map two EATable tags.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_condition)]
		private bool xue(ToEaDBConversionData data)
		{
			data.New.SetProperty(_RelType, data.Original.GetProperty(_RelType, string.Empty));
			data.New.SetProperty(_DestInstanceId,
				data.Original.GetTag(
					MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.StereotypeEx));
			data.New.SetProperty(_ConstraintType,
				data.Original.GetTag(
					MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.NewAssociationBehaviour));
			return true;
		}
		
		/// <summary>
		/// Connector rows copy two properties only and set no tags.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_connector)]
		private bool xuf(ToEaDBConversionData data)
		{
			data.New.SetProperty(_TransitionEvent, data.Original.GetProperty(_Direction, string.Empty));
			data.New.SetProperty(_PC, data.Original.GetProperty(_SrcIsNavigable, string.Empty));
			return true;
		}
		
		/// <summary>
		/// Diagram rows copy two properties and three tags, and only the UI update tag has an
		/// explicit empty default.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_diagram)]
		private bool xug(ToEaDBConversionData data)
		{
			data.New.SetProperty(_Height, data.Original.GetProperty(_Zoom, string.Empty));
			data.New.SetProperty(_FontColorAreaF, data.Original.GetProperty(_ValueList, string.Empty));
			data.New.SetProperty(_FontColorAreaA,
				data.Original.GetTag(_SaveDate));
			data.New.SetProperty(_ConCurrency,
				data.Original.GetTag(_SaveTag));
			data.New.SetProperty(_FontColorAreaG, data.Original.GetTag(_EnableUIUpdates, ""));
			return true;
		}
		
		/// <summary>
		/// Complexity type rows copy two properties and three time-related tags.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_complexitytype)]
		private bool xuh(ToEaDBConversionData data)
		{
			data.New.SetProperty(_TPos, data.Original.GetProperty(_HourlyRate, string.Empty));
			data.New.SetProperty(_ChangeTimingPolicy,
				data.Original.GetProperty(_DeadlinesWarned,
					string.Empty));
			data.New.SetProperty(_YPos,
				data.Original.GetTag(_TimeStarted));
			data.New.SetProperty(_XRef, data.Original.GetTag(_TestDate));
			data.New.SetProperty(_Completion, data.Original.GetTag(_TimeCompleted));
			return true;
		}
		
		/// <summary>
		/// Connector tag rows copy position and tag name properties and two source tags.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_connectortag)]
		private bool xui(ToEaDBConversionData data)
		{
			data.New.SetProperty(_XPos, data.Original.GetProperty(_PositionX, string.Empty));
			data.New.SetProperty(_TagElementId, data.Original.GetProperty(_TagName, string.Empty));
			data.New.SetProperty(_SrcContainer,
				data.Original.GetTag(_SrcLock));
			data.New.SetProperty(_MorphingWeigth,
				data.Original.GetTag(_SrcStyle));
			return true;
		}
		
		/// <summary>
		/// Extension point rows keep the name and take value, description and inheritance from
		/// EATable tags; only the description has an empty default.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_extensionpoints)]
		private bool xuj(ToEaDBConversionData data)
		{
			data.New.SetProperty(_Name, data.Original.GetProperty(_Name, string.Empty));
			data.New.SetProperty(_Value,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Value));
			data.New.SetProperty(_Notes,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Description,
					""));
			data.New.SetProperty(_Details,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Inheritance));
			return true;
		}
		
		/// <summary>
		/// Complexity factor rows copy two properties and a set of tags, and several of the tags
		/// pass an explicit null default.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_complexityfactor)]
		private bool xuk(ToEaDBConversionData data)
		{
			data.New.SetProperty(_Level, data.Original.GetProperty(_LevelName, string.Empty));
			data.New.SetProperty(_Rank, data.Original.GetProperty(_RankProperty, string.Empty));
			// The overflow tag goes through nvn.daz and the estimate tag goes through nvt.hsm
			// before they are stored, unlike the other values here.
			data.New.SetProperty(_Overflow, nvn.daz(data.Original.GetTag(_OverflowTag)));
			data.New.SetProperty(_Superior,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable
					.DefaultIdentityNamespaceEntryKind));
			data.New.SetProperty(_RelativeDate,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable
					.isRelativeDate, null));
			data.New.SetProperty(_Connector,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable
					.IdentyRefType, null));
			data.New.SetProperty(_OtherData,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.OtherData,
					null));
			data.New.SetProperty(_Estimate, nvt.hsm(data.Original.GetTag(_EstimateTag)));
			data.New.SetProperty(_ProcessInstance,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable
					.LocalDocumentation, null));
			data.New.SetProperty(_GroupWithFigure, data.Original.GetTag(_HistoricalData));
			data.New.SetProperty(_Roundup,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable
					.RelationType));
			return true;
		}
		
		/// <summary>
		/// Class arrangement rows copy three properties; the id property lookup passes an extra
		/// ".UML_Extensions" argument.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_classarrangement)]
		private bool xul(ToEaDBConversionData data)
		{
			data.New.SetProperty(_ElementId, data.Original.GetProperty(_Guid, string.Empty));
			data.New.SetProperty(_UserLabel,
				data.Original.GetProperty(_ValueType, string.Empty));
			data.New.SetProperty(_VisualSchema,
				data.Original.GetProperty(_ID, string.Empty, @".UML_Extensions"));
			return true;
		}
		
		/// <summary>
		/// Data type rows copy the kind and property name and two external-element tags.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_datatype)]
		private bool xum(ToEaDBConversionData data)
		{
			data.New.SetProperty(_MinOccurs, data.Original.GetProperty(_Kind, string.Empty));
			data.New.SetProperty(_Nested, data.Original.GetProperty(_PropertyName, string.Empty));
			data.New.SetProperty(_ExternalElement,
				data.Original.GetTag(
					MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.ExternalElement));
			data.New.SetProperty(_Redirected,
				data.Original.GetTag(
					MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.ExternalNonapplicableMetatype));
			return true;
		}
		
		/// <summary>
		/// Version rows copy file and line number properties and the Subversion tag.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_version)]
		private bool xun(ToEaDBConversionData data)
		{
			data.New.SetProperty(_Version, data.Original.GetProperty(_File, string.Empty));
			data.New.SetProperty(_InternalVersion,
				data.Original.GetProperty(_LineNumber, string.Empty));
			data.New.SetProperty(_VersionNumber,
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.Subversion));
			return true;
		}
		
		/// <summary>
		/// Connector2 rows store only the part of the weight before the first separator, along with
		/// the document file tag as the schema name.
		/// </summary>
		[ConverterTypeRegistration(EaTable.t_connector2)]
		private bool xuo(ToEaDBConversionData data)
		{
			string weight = data.Original.GetProperty(_Weight, string.Empty);
			// The search uses invariant culture; if the separator is found at index 3, only the
			// first three characters are kept.
			int separatorIndex = weight.IndexOf(_WeightSeparator, StringComparison.InvariantCulture);
			// If there is no separator (index -1), the whole weight is kept, and an empty weight
			// stays empty.
			if (separatorIndex >= 0)
			{
				weight = weight.Substring(0, separatorIndex);
			}

			data.New.SetProperty(_WeightValue, weight);
			data.New.SetProperty("SchemaName",
				data.Original.GetTag(MyUmlProfile.Stereotypes.WeltaTro.Stereotypes.EATable.DocumentFile));
			return true;
		}
	}
}
