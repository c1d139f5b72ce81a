/*
 * Maps MyUml source elements of several kinds onto EaDb rows. Each Convert_ override fills the
 * shared ToEaDBConversionData: target table, EaDb type, and optionally an object or connector
 * type. It then copies or derives properties and pdata entries and may queue extra generated
 * elements through AddToReturn. Some overrides delegate to Convert_Action or Convert_InputPin.
 * Template-related ones build connector or related elements from their owners, resolved through
 * SourceRepository, and then return WithYieldBreak. Private helpers at the end resolve identifiers
 * through the repository and pack a reference's source, target and owner into an ElementRecord.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activities;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Constraints;
using MelteBex.DataModels.MyUml.Uml2.Kernel;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.UseCases;
using MelteBex.DataModels.WeltaTro.MetaData;

using MelteBex.DataModels.EaDb;

using MelteBex.Model.Repository;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;

using UmlToEaDbCommon = MelteBex.WeltaTro.Converter.MyUmlAndEa.Common;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    /// <summary>
    /// A unidirectional converter definition for converting from a source schema,
    /// MyUml to a target schema, EaDb
    /// </summary>
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        #region Unhandled Types

        /// <summary>
        /// Stores a structured activity node as a t_object row of object type. Records the original
        /// kind in meta info and registers the StructuredActivityNodeContext key with a null value
        /// in the conversion context.
        /// </summary>
        protected override bool Convert_StructuredActivityNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.StructuredActivityNode;
            data.ObjectType = MelteBex.DataModels.EaDb.Constants.EaObjectType.Object;
            data.New.SetMetaInfo(MyUmlStringConstants.OriginalType, @"StructuredActivityNode");
            data.Context.SetEntry(MyUmlStringConstants.StructuredActivityNodeContext, null);
            // A PData1 equal to DefaultPData1 is turned into null by NullIfContainedIn before
            // SetPdataEntry, so only a non-default value from the original is carried over.
            data.SetPdataEntry(MelteBex.DataModels.EaDb.Constants.EaObject.PData1, data.Original.GetProperty(MelteBex.DataModels.EaDb.Constants.EaObject.PData1, null, null).NullIfContainedIn(new[] { MelteBex.DataModels.EaDb.Constants.EaObject.DefaultPData1 }));
            // The stereotype comes from the original's tag, with "activity" passed as the fallback
            // value.
            data.New.SetProperty(MelteBex.DataModels.EaDb.Constants.EaObject.StereoType, data.Original.GetTag(MelteBex.DataModels.EaDb.Constants.EaObject.StereoType, "activity"));
            return true;
        }

        /// <summary>
        /// Substitution is written as a t_connector row whose ConnectorType is "Generalization",
        /// while Type keeps it distinguishable as Connector_Substitution.
        /// </summary>
        protected override bool Convert_Substitution(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Connector_Substitution;
            data.ConnectorType = @"Generalization";
            return true;
        }

        /// <summary>
        /// Only table and type are set; unlike Substitution or Usage, no ConnectorType is assigned
        /// here.
        /// </summary>
        protected override bool Convert_TemplateBinding(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Connector_TemplateBinding;
            return true;
        }

        protected override bool Convert_TemplateParameter(ToEaDBConversionData data)
        {
            // The owner lookup goes two ownership levels up from the parameter, and that
            // grand-owner becomes the other end of the generated connector elements.
            var templateOwner = this.SourceRepository.GetObject(this.SourceRepository.GetOwner(this.SourceRepository.GetOwner(data.Identifier)));

            // When the grand-owner cannot be resolved to an object, no connector is produced, but
            // the method still ends with WithYieldBreak.
            if (templateOwner != null)
            {
                data.AddToReturn(CreateConnectorElements(data.Original.Object, templateOwner, data.OutReferences));
            }

            return data.WithYieldBreak(); // everything is already handled
        }

        protected override bool Convert_TemplateParameterSubstitution(ToEaDBConversionData data)
        {
            // Unlike Convert_TemplateParameter, only one ownership level is climbed: the direct
            // owner is passed to CreateRelatedElements.
            var templateParameterAndTemplateBindingOwner = this.SourceRepository.GetObject(this.SourceRepository.GetOwner(data.Identifier));

            if (templateParameterAndTemplateBindingOwner != null)
            {
                data.AddToReturn(CreateRelatedElements(data.Original.Object, templateParameterAndTemplateBindingOwner));
            }

            return data.WithYieldBreak(); // everything is already handled
        }

        protected override bool Convert_TemplateSignature(ToEaDBConversionData data)
        {
            // No table or type is set, so no row of its own is configured for the signature.
            return data.WithYieldBreak(); // everything is already handled
        }

        /// <summary>
        /// Collects sorted reference names for the argument and object input pins and the result
        /// output pin of the action.
        /// </summary>
        protected override bool Convert_TestIdentityAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, PropertyEaPin.Argument, PropertyType.MyUmlType.InputPin);
            AddSortedReferenceNames(data, PropertyEaPin.Object, PropertyType.MyUmlType.InputPin);
            AddSortedReferenceNames(data, PropertyEaResult.Result, PropertyType.MyUmlType.OutputPin);
            return true;
        }

        /// <summary>
        /// Converts a transition into a t_connector row of Transition type. Source references
        /// decide MultiplicityMin, and the target reference decides the tagged target and the
        /// Destination property.
        /// </summary>
        protected override bool Convert_Transition(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Connector_Transition;
            data.ConnectorType = MelteBex.DataModels.EaDb.Constants.EaConnector.Transition;
            // The notes are read from the original's ReferencedValueSpecificationValue property.
            // The value is resolved through p_Vertex_referencedValueSpecification, and
            // PropertyEaStateflow.Guard is passed as the extra argument.
            data.New.SetProperty(MelteBex.DataModels.EaDb.Constants.EaConnector.Notes, data.Original.GetProperty(PropertyType.MyUmlType.Vertex.ReferencedValueSpecificationValue, data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.p_Vertex_referencedValueSpecification), PropertyEaStateflow.Guard));
            // ToList takes one snapshot of the source identifiers, so the Any check and
            // ConvertReferencedObjects work on the same set.
            List<Identifier> tmpAllSources = data.OutReferences.GetTargetIdentifiers(PropertyType.MyUmlType.Transition.Source).ToList();

            Identifier target = null;
            // With source references, ConvertReferencedObjects adds their elements and returns
            // their names, which are stored in MultiplicityMin. Without any, the original's
            // MultiplicityMin tag is copied, or an empty string when the tag is absent.
            if (tmpAllSources.Any())
            {
                data.AddToReturn(ConvertReferencedObjects(data.New, tmpAllSources, data.Table, out string sourceNames));
                data.New.SetProperty(PropertyType.AssociationEnd.MultiplicityMin, sourceNames);
            }
            else
            {
                data.New.SetProperty(PropertyType.AssociationEnd.MultiplicityMin, data.Original.GetTag(PropertyType.MyUmlProperty.MultiplicityMin, string.Empty));
            }

            // PData1 falls back to DefaultPData1 when the original has no such property.
            data.SetPdataEntry(MelteBex.DataModels.EaDb.Constants.EaConnector.PData1, data.Original.GetProperty(MelteBex.DataModels.EaDb.Constants.EaConnector.PData1, MelteBex.DataModels.EaDb.Constants.EaConnector.DefaultPData1, null));
            // PData2 carries the transition kind, read from the original's Transition.Kind
            // property.
            data.SetPdataEntry(MelteBex.DataModels.EaDb.Constants.EaConnector.PData2, data.Original.GetProperty(PropertyType.MyUmlType.Transition.Kind, PropertyEaStateflow.Kind, PropertyEaStateflow.Guard));
            // SingleOrDefault yields null for no target and throws InvalidOperationException if
            // more than one target reference exists.
            target = data.OutReferences.GetTargetIdentifiers(PropertyType.MyUmlType.Transition.Target).SingleOrDefault();
            if (target != null)
            {
                // The target's id is attached to the connector as a tagged element with the
                // TransitionTarget extension.
                data.AddToReturn(CreateTaggedElements(data.New, EaTable.t_connector, PropertyEaStateflow.Target, target.Id, MelteBex.DataModels.EaDb.Constants.MyUmlExtension.TransitionTarget));
                var targetObject = this.SourceRepository.GetObject(target);
                // Destination becomes the target vertex's referenced value specification, filtered
                // by the regex. It is null when the target identifier resolves to no object, and
                // that null is still passed to SetProperty.
                string referencedValueOfTargetVertex = (targetObject != null) ? targetObject.GetPropertyValue(SourceRepositoryQueryStrings.Uml_ReferencedValueSpecification, Constants.RegEx_OppositeOfStructuredValueGroupRule, string.Empty) : null;

                data.New.SetProperty(MelteBex.DataModels.EaDb.Constants.EaConnector.Destination, referencedValueOfTargetVertex);
            }
            else
            {
                // Without a target reference, Destination is copied from the original's tag only
                // when non-empty. An empty or missing tag leaves the property unset.
                var destination = data.Original.GetTag(MelteBex.DataModels.EaDb.Constants.EaConnector.Destination, null);
                if (!string.IsNullOrEmpty(destination))
                {
                    data.New.SetProperty(MelteBex.DataModels.EaDb.Constants.EaConnector.Destination, destination);
                }
            }
            return true;
        }

        /// <summary>
        /// Converts a trigger into a t_object row of Trigger type. Its event decides whether a
        /// Timer child element is created and what text goes into the Trigger tagged value.
        /// </summary>
        protected override bool Convert_Trigger(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Trigger;
            data.ObjectType = MelteBex.DataModels.EaDb.Constants.EaObjectType.Trigger;
            string referencedValueSpecificationValue = null;
            Identifier changeExpressionIdentifier = null;
            string timerDescription = null;

            // Only the first event reference is considered; any further events are ignored.
            var eventIdentifier = data.OutReferences.GetTargetIdentifiers(PropertyType.MyUmlType.Trigger.Event).FirstOrDefault();
            if (eventIdentifier != null)
            {
                var eventObject = this.SourceRepository.GetObject(eventIdentifier);
                if (eventObject != null)
                {
                    var umlType = eventObject.GetUmlType();
                    // Each recognized event kind sets a description and an identifier kept in
                    // changeExpressionIdentifier: the operation for CallEvent, the signal for
                    // SignalEvent, the change expression for ChangeEvent, the when-expression for
                    // TimeEvent. Any other kind leaves all three locals null, so no Timer child is
                    // created.
                    switch (umlType)
                    {
                        case AllUmlTypes.CallEvent:
                            timerDescription = MelteBex.DataModels.EaDb.Constants.MyUmlExtension.CallOperationAction;
                            changeExpressionIdentifier = this.SourceRepository.GetOutReferences(eventObject, MyUmlReference.p_CallEvent_operation).FirstOrDefault();
                            break;
                        case AllUmlTypes.ChangeEvent:
                            timerDescription = MelteBex.DataModels.EaDb.Constants.MyUmlExtension.ChangeTimerEvent;
                            // ChangeEvent reads its value text through the repository extension,
                            // whereas TimeEvent below uses the class's own
                            // GetOwnedValueSpecification.
                            referencedValueSpecificationValue = eventObject.Identifier.GetOwnedValueSpecificationValue(SourceRepository);
                            var condition = this.SourceRepository.GetOutReferences(eventObject, MyUmlReference.s_ChangeEvent_changeExpression).FirstOrDefault();
                            if (condition != null)
                            {
                                changeExpressionIdentifier = condition;
                            }
                            break;
                        case AllUmlTypes.SignalEvent:
                            timerDescription = MelteBex.DataModels.EaDb.Constants.MyUmlExtension.SendSignalAction;
                            var references = this.SourceRepository.GetOutReferences(eventObject, MyUmlReference.p_SignalEvent_signal).FirstOrDefault();
                            changeExpressionIdentifier = references;
                            break;
                        case AllUmlTypes.TimeEvent:
                            timerDescription = MelteBex.DataModels.EaDb.Constants.MyUmlExtension.TimerEvent;
                            referencedValueSpecificationValue = GetOwnedValueSpecification(eventObject.Identifier);
                            var refs2 = this.SourceRepository.GetOutReferences(eventObject, MyUmlReference.s_TimeEvent_when);
                            changeExpressionIdentifier = refs2.FirstOrDefault();
                            break;
                    }

                    // For a recognized event, an external id is derived from Timer, the
                    // description and the trigger's id. It is stored as an xref entry keyed by the
                    // event's id, and a Timer child element is added with notes formatted from the
                    // description.
                    if (!string.IsNullOrEmpty(timerDescription))
                    {
                        string externalId = GuidGenerator.GetGuid(MelteBex.DataModels.EaDb.Constants.MyUmlExtension.Timer, timerDescription, data.Identifier.Id);
                        StoreExternalIdInXrefEntry(data, eventIdentifier.Id, externalId, MelteBex.DataModels.EaDb.Constants.MyUmlExtension.Timer);
                        string notes = string.Format(MelteBex.DataModels.EaDb.Constants.MyUmlNotes.Timer, timerDescription);
                        data.AddToReturn(CreateChildElements(data.New.Object, data.Table, "Timer", "", "", notes, null, null));
                    }
                }
            }

            // The notes are built by concatenation: the change-expression part first, then the
            // expression part. For example, a TimeEvent with both a when-reference and a value
            // gets both parts in that order.
            string notesValue = string.Empty;
            if (changeExpressionIdentifier != null)
            {
                notesValue += string.Format(MelteBex.DataModels.EaDb.Constants.MyUmlNotes.ChangeExpression, changeExpressionIdentifier);
            }

            if (!string.IsNullOrEmpty(referencedValueSpecificationValue))
            {
                notesValue += string.Format(PropertyType.ValueSpecification.Expression, referencedValueSpecificationValue);
            }

            // The Trigger tagged value is added only when at least one part was produced. It
            // always uses the TimerEvent extension, whatever the event kind.
            if (!string.IsNullOrEmpty(notesValue))
            {
                data.AddToReturn(CreateTaggedElements(data.New, data.Table, "Trigger", notesValue, MelteBex.DataModels.EaDb.Constants.MyUmlExtension.TimerEvent));
            }

            return true;
        }

        protected override bool Convert_UnmarshallAction(ToEaDBConversionData data)
        {
            // Import an UnmarshallAction as a normal action
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_Usage(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.ConnectorType = MelteBex.DataModels.EaDb.Constants.EaConnector.Usage;
            data.Type = AllEaTypes.Connector_Usage;
            return true; // Ignore NamedElement
        }

        /// <summary>
        /// Converts a use case into a t_object row whose Subject property joins the names of all
        /// referenced classifiers through SubjectFormat.
        /// </summary>
        protected override bool Convert_UseCase(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            string subject = string.Empty;
            // A 1-based counter goes into each subject's GUID, so several subjects of one use case
            // get distinct xref ids. For example, two classifiers produce ids from ("1", id, name)
            // and ("2", id, name).
            int i = 1;
            foreach (var subjectItem in GetReferencedObjectsOfType(data.Identifier, AllUmlTypes.Classifier))
            {
                string subjectIterationId = GuidGenerator.GetGuid(new[] { i.ToString(), data.Identifier.Id, MyUmlReference.c_UseCase_subject.Lookup() });
                StoreExternalIdInXrefEntry(data, subjectItem.Identifier.Id, subjectIterationId, MyUmlReference.c_UseCase_subject.Lookup());
                // Each classifier name, with the native prefix removed by regex, is folded into
                // the accumulated subject string. With no classifiers the subject stays empty.
                subject = string.Format(MelteBex.DataModels.EaDb.Constants.EaObject.SubjectFormat, subject, subjectItem.GetPropertyValue(SourceRepositoryQueryStrings.NamedElement_Name, SourceRepositoryQueryStrings.RegExRemoveNativePrefix, string.Empty));
                i++;
            }

            data.New.SetProperty(MelteBex.DataModels.EaDb.Constants.EaObject.Subject, subject);
            data.ObjectType = MelteBex.DataModels.EaDb.Constants.EaObjectType.Object;
            data.Type = AllEaTypes.UseCase;
            return true;
        }

        protected override bool Convert_ValuePin(ToEaDBConversionData data)
        {
            // The multiplicity text is written into the Type property before delegating, so
            // Convert_InputPin runs with that property already set.
            data.New.SetProperty(PropertyType.MyUmlProperty.Type, GetMultiplicityText(data.Original.Object));

            return Convert_InputPin(data);
        }

        protected override bool Convert_ValueSpecificationAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, PropertyEaResult.Result, PropertyType.MyUmlType.ValueSpecificationAction);
            // The Value pdata entry is resolved from the action's a_ValueSpecificationAction_value
            // reference.
            data.SetPdataEntry(MelteBex.DataModels.EaDb.Constants.PropertyEaResult.Value, data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.a_ValueSpecificationAction_value));
            return true;
        }

        protected override bool Convert_WriteStructuralFeatureAction(ToEaDBConversionData data)
        {
            // Result names are collected under the WriteStructuralFeatureAction type, while the
            // feature and object names come from input pins.
            AddSortedReferenceNames(data, PropertyEaResult.Result, PropertyType.MyUmlType.WriteStructuralFeatureAction);
            AddSortedReferenceNames(data, PropertyEaPin.Feature, PropertyType.MyUmlType.InputPin);
            AddSortedReferenceNames(data, PropertyEaPin.Object, PropertyType.MyUmlType.InputPin);
            return true;
        }

        protected override bool Convert_WriteVariableAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, PropertyEaPin.Value, PropertyType.MyUmlType.InputPin);
            return true;
        }

        protected override bool Convert_Diagram(ToEaDBConversionData data)
        {
            // Diagrams go to t_diagram_xml. Only table and type are set here, no object or
            // connector type.
            data.Table = EaTable.t_diagram_xml;
            data.Type = AllEaTypes.Diagram_Diagram;
            return true; // do not use Data.NamedElement()
        }

        protected override bool Convert_ea_DiagramFrame(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Diagram_Frame;
            return true; // do not use Data.NamedElement()
        }

        protected override bool Convert_GraphEdge(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_diagramlinks;
            data.Type = AllEaTypes.Diagram_ObjectLink;
            return true; // do not use Data.NamedElement()
        }

        protected override bool Convert_GraphNode(ToEaDBConversionData data)
        {
            // A graph node that references a presentable element produces no diagram object of its
            // own and returns WithYieldBreak. Only nodes without such a reference become
            // t_diagramobjects rows.
            if (data.OutReferences.Any(o => o.Name == MyUmlReference.dp_Presentable_element))
            {
                return data.WithYieldBreak();
            }

            data.Table = EaTable.t_diagramobjects;
            data.Type = AllEaTypes.Diagram_Object;
            return true; // do not use Data.NamedElement()
        }

        protected override bool Convert_ea_AcceptEventTimerAction(ToEaDBConversionData data)
        {
            // Runs the common action conversion first, then adds the timer trigger reference
            // names.
            Convert_Action(data);
            AddSortedReferenceNames(data, PropertyEaPin.TimerTrigger, PropertyEaPin.TimerTrigger);
            return true;
        }

        protected override bool Convert_ea_HyperlinkAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_None(ToEaDBConversionData data)
        {
            // Only Type is set; table, object type and connector type are left as they are in the
            // data.
            data.Type = AllEaTypes.Object_NONE;
            return true;
        }

        #endregion

        /// <summary>
        /// Returns the first a_TypedElement_type reference of the object, or null when it has none.
        /// </summary>
        private IntermediateReference GetFirstOutReference(IIntermediateObject iio)
        {
            return this.SourceRepository.GetOutReferences(iio.Identifier, MyUmlReference.a_TypedElement_type).FirstOrDefault();
        }

        /// <summary>
        /// Builds a record from a reference's endpoints. The owner is the first target of the
        /// source's a_TestIdentityAction_target references, or null when there is none.
        /// </summary>
        private ElementRecord CreateReferenceEndpoints(IntermediateReference ir)
        {
            ElementRecord record = new ElementRecord { Target = ir.Target, Source = ir.Source };
            record.OwnerIdentifier = this.SourceRepository.GetOutReferences(ir.Source, MyUmlReference.a_TestIdentityAction_target)
                .Select(o => o.Target).FirstOrDefault();
            return record;
        }

        /// <summary>
        /// Source, target and owner resolution all perform the same repository lookup; only the
        /// name differs.
        /// </summary>
        private IIntermediateObject ResolveSourceObject(Identifier intermediateObject)
        {
            return this.SourceRepository.GetObject(intermediateObject);
        }

        private IIntermediateObject ResolveTargetObject(Identifier intermediateObject)
        {
            return this.SourceRepository.GetObject(intermediateObject);
        }

        private IIntermediateObject ResolveOwnerObject(Identifier intermediateObject)
        {
            return this.SourceRepository.GetObject(intermediateObject);
        }

        /// <summary>
        /// Holds the three identifiers that CreateReferenceEndpoints gathers for a single
        /// reference.
        /// </summary>
        private class ElementRecord
        {
            public Identifier Target;
            public Identifier Source;
            public Identifier OwnerIdentifier;
        }
    }
}
