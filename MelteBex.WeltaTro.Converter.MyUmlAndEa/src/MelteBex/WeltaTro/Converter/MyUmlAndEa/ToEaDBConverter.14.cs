/*
 * Maps single UML element kinds onto rows of the EA database model through a shared
 * ToEaDBConversionData object. Each Convert_ override picks the target table (t_object,
 * t_connector or t_stereotypes), the EA type and an object or connector type string. It then
 * copies properties, tags and meta info from the original element into the new one. Action
 * converters that call Convert_Action do so before their SetActionProperty calls, so the explicit
 * values are written after it runs. Transitions, triggers, use cases and template parts also add
 * cross-reference records to the data's return set, and the template and stereotype converters can
 * end with data.WithYieldBreak() instead of true.
 */
using System;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Sets only the stereotype and object type through SetActionProperty; Convert_Action is
        /// not called here, unlike the reply and send-object converters.
        /// </summary>
        protected override bool Convert_RemoveVariableValueAction(ToEaDBConversionData data)
        {
            SetActionProperty(data, "ExtConnStereotype", "");
            SetActionProperty(data, "ObjectType", "RemoveStructuralFeatureValueAction");
            // isRemoveDuplicates is read with a null default, and "false" is offered to
            // FirstNotEmpty as the fallback, so a missing property is written as "false".
            data.Append("isRemoveDuplicates", StringHelper.FirstNotEmpty(data.Original.GetProperty("isRemoveDuplicates", null, null), new[] { "false" }));

            return true;
        }

        protected override bool Convert_ReplyAction(ToEaDBConversionData data)
        {
            // Convert_Action runs first so that the SetActionProperty calls below are applied
            // after whatever it has written.
            Convert_Action(data);
            SetActionProperty(data, "ExtConnStereotype", "");
            // A reply action is stored with the object type of an accept event action.
            SetActionProperty(data, "ObjectType", "AcceptEventAction");

            return true;
        }

        protected override bool Convert_SendObjectAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            SetActionProperty(data, "ExtConnStereotype", "");
            SetActionProperty(data, "ObjectType", "SendObjectAction");

            return true;
        }

        protected override bool Convert_SendSignalAction(ToEaDBConversionData data)
        {
            // Only the object type is set; the stereotype is not cleared and Convert_Action is not
            // run.
            SetActionProperty(data, "ObjectType", "SendSignalAction");

            return true;
        }

        protected override bool Convert_SequenceNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.SequenceNode;
            data.ObjectType = "SequenceNode";
            // A new sequence node starts with LastUpdateVersion meta info of "0".
            data.New.SetMetaInfo("LastUpdateVersion", "0");

            return true;
        }

        protected override bool Convert_Signal(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Signal;
            data.ObjectType = "Signal";

            return true;
        }

        protected override bool Convert_StartClassifierBehaviorAction(ToEaDBConversionData data)
        {
            // Runs the common action conversion and clears the stereotype, but leaves the object
            // type as Convert_Action set it.
            Convert_Action(data);
            SetActionProperty(data, "ExtConnStereotype", "");

            return true;
        }

        protected override bool Convert_StartObjectBehaviorAction(ToEaDBConversionData data)
        {
            // Only clears the stereotype; no table, type or object type is set here.
            SetActionProperty(data, "ExtConnStereotype", "");

            return true;
        }

        protected override bool Convert_State(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type= AllEaTypes.State;
            // The width is fixed at "800", while the height comes from the FixedHeight tag with
            // "800" as its default.
            data.New.SetMetaInfo("FixedWidth", "800");
            data.New.SetProperty("FixedHeight", data.Original.GetTag("FixedHeight", "800"));

            data.ObjectType = "State";
            // CompositeDiagram is copied from the tag of the same name, with "800" as the default
            // when the tag is absent.
            data.New.SetProperty("CompositeDiagram", data.Original.GetTag("CompositeDiagram", "800"));

            return true;
        }

        protected override bool Convert_StateInvariant(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            // The EA type is Constraint, while the object type string keeps the name
            // StateInvariant.
            data.Type = AllEaTypes.Constraint;
            data.New.SetMetaInfo("Collapsed", "0");
            data.ObjectType = "StateInvariant";

            return true;
        }

        protected override bool Convert_StateMachine(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.StateMachine;
            data.ObjectType = "StateMachine";

            return true;
        }

        protected override bool Convert_Stereotype(ToEaDBConversionData data)
        {
            string name = null;

            data.Table = EaTable.t_stereotypes;

            data.Type= AllEaTypes.Stereotype;

            // The stereotype name comes from the "type" property of the original element.
            name = data.Original.GetProperty("type", string.Empty, "Stereotype");
            // The ordinal comparison is case-sensitive: "EA_Foo" ends the conversion through
            // WithYieldBreak, while "ea_Foo" is converted to a t_stereotypes row.
            if (name.StartsWith("EA_", StringComparison.Ordinal))
                return data.WithYieldBreak();

            return true;
        }
        protected override bool Convert_StructuredActivityNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.StructuredActivityNode;
            data.ObjectType = "StructuredActivityNode";
            data.New.SetMetaInfo("LastUpdateType", "User");
            // The extended connector stereotype is cleared, and mustIsolate falls back to "false"
            // when the original has no value.
            data.ExtConn.SetStereotype("", null);
            data.Append("mustIsolate", StringHelper.FirstNotEmpty(data.Original.GetProperty("mustIsolate", null, null), new[] { "false" }));
            data.New.SetProperty("FixedHeight", data.Original.GetTag("FixedHeight", "800"));

            return true;
        }

        protected override bool Convert_Substitution(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Substitution;
            // The EA type stays Substitution, but the connector type string written is
            // "Realization".
            data.ConnectorType = "Realization";

            return true;
        }

        protected override bool Convert_TemplateBinding(ToEaDBConversionData data)
        {
            #region WorkingDouble
            // Only the table and type are set; no ConnectorType is assigned for template bindings.
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.TemplateBinding;

            return true;
            #endregion
        }

        protected override bool Convert_TemplateParameter(ToEaDBConversionData data)
        {
            // The element two ownership levels above the parameter is looked up, and the parameter
            // is converted again together with that element.
            var parentElement = SourceRepository.GetObject(SourceRepository.GetOwner(SourceRepository.GetOwner(data.Identifier)));

            if (parentElement != null)
                data.AddToReturn(ConvertIdenticalElementsAdditionallyToDifferentTables(data.Original.Object, parentElement, data.OutReferences));
            
            // Ends with WithYieldBreak whether or not the parent element was found.
            return data.WithYieldBreak();
        }

        protected override bool Convert_TemplateParameterSubstitution(ToEaDBConversionData data)
        {
            // Unlike the template parameter, the partner element is only one ownership level up.
            var targetElement = SourceRepository.GetObject(SourceRepository.GetOwner(data.Identifier));

            // No outgoing references are passed in this call.
            if (targetElement != null)
                data.AddToReturn(ConvertIdenticalElementsAdditionallyToDifferentTables(data.Original.Object, targetElement));
            return data.WithYieldBreak();
        }

        protected override bool Convert_TemplateSignature(ToEaDBConversionData data)
        {
            // A template signature is not converted on its own and ends with WithYieldBreak.
            return data.WithYieldBreak();
        }

        protected override bool Convert_TestIdentityAction(ToEaDBConversionData data)
        {
            SetActionProperty(data, "ExtConnStereotype", "");
            SetActionProperty(data, "ObjectType", "TestIdentityAction");
            // Kind is set in addition to the object type, both to "TestIdentityAction".
            SetActionProperty(data, "Kind", "TestIdentityAction");

            return true;
        }

        protected override bool Convert_Transition(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type= AllEaTypes.StateFlow;
            data.ConnectorType = "StateFlow";
            // PDATA1 takes the TransitionKind property, with the value of the value specification
            // referenced through OwnedRule passed as the alternative.
            data.New.SetProperty("PDATA1", data.Original.GetProperty("TransitionKind", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.OwnedRule, null), MyUmlAndEaUmlTypeConverter.WriteMOFTypeDefault)); 

            var trigger = data.OutReferences.Where(XrefDBTypeConstants.FROMMYUMLSSOURCETOID).ToList();

            // With trigger references, CreateTriggerXrefs builds their xrefs and hands back the
            // guid condition used as SourceEventData. Without them, the TriggerTags tag is used,
            // empty by default.
            if (trigger.Any())
            {
                string guidCondition;
                data.AddToReturn(CreateTriggerXrefs(data.New, trigger, data.Table, out guidCondition));
                data.New.SetProperty("SourceEventData", guidCondition);
            }
            else
            {
                data.New.SetProperty("SourceEventData", data.Original.GetTag("TriggerTags", string.Empty));
            }
            // SourceEventData and SourceEventType are also appended from the original properties,
            // with ";" and "-default-" as their defaults.
            data.Append("SourceEventData", data.Original.GetProperty("SourceEventData", ";", null));
            data.Append("SourceEventType", data.Original.GetProperty("SourceEventType", "-default-", MyUmlAndEaUmlTypeConverter.WriteMOFTypeDefault));

            // Only the first trigger reference is used for the guid and xref below.
            var triggerIdentifier = data.OutReferences.Where(XrefDBTypeConstants.FROMMYUMLSSOURCETOID).FirstOrDefault();

            if (triggerIdentifier != null)
            {
                data.AddToReturn(CreateXrefWithDescription(data.New, EaTable.t_connector, XrefDBTypeConstants.STATEMYUMLXREFWITHSOURCEEVENTDATA, triggerIdentifier.Id, MyUmlAndEaUmlTypeConverter.FormatAsProperty));
                var triggerObject = SourceRepository.GetObject(triggerIdentifier);
                // The null-conditional call writes null as SourceEventGuid when the trigger object
                // cannot be loaded.
                data.New.SetProperty("SourceEventGuid", triggerObject?.GetPropertyValue("PDATA1", "ea_guid", string.Empty));
            }
            else
            {
                var triggerTags = data.Original.GetTag("TriggerTags");
                // With no trigger reference and an empty TriggerTags tag, SourceEventGuid is not
                // set at all.
                if (!string.IsNullOrEmpty(triggerTags))
                {
                    data.New.SetProperty("SourceEventGuid", triggerTags);
                }
            }
            return true;
        }

        protected override bool Convert_Trigger(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Trigger;
            data.ObjectType = "Trigger";

            #region WorkingDouble
            string targetElementText = null;
            Identifier referencedElementId = null;
            // Only the first event reference of the trigger is used.
            Identifier eventId = data.OutReferences.Where(MyUmlConstants.Trigger_EventReference).FirstOrDefault();

            if (eventId != null)
            {
                var targetEventObject = SourceRepository.GetObject(eventId);
                if (targetEventObject != null)
                {
                    string eventName = String.Empty;
                    AllUmlTypes eventType = targetEventObject.GetUmlType();
                    // Each supported event kind sets a name prefix and the element it points to;
                    // change and time events also yield text. Any other kind leaves eventName
                    // empty, so no note link is made for it.
                    if (eventType == AllUmlTypes.CallEvent)
                    {
                        eventName = "CallEvent;";
                        referencedElementId = SourceRepository.GetOutReferences(targetEventObject, MyUmlConstants.CallEventOpRef).FirstOrDefault();
                    }
                    else if (eventType == AllUmlTypes.ChangeEvent)
                    {
                        eventName = "ChangeEvent;";
                        targetElementText = targetEventObject.Identifier.GetOwnedValueSpecificationValue(SourceRepository, null);
                        referencedElementId = SourceRepository.GetOutReferences(targetEventObject, "changeExpression").FirstOrDefault();
                    }
                    else if (eventType == AllUmlTypes.SignalEvent)
                    {
                        eventName = MyUmlConstants.SignalEventName;
                        referencedElementId = SourceRepository.GetOutReferences(targetEventObject, MyUmlConstants.SignalEvent_SignalReference).FirstOrDefault();
                    }
                    else if (eventType == AllUmlTypes.TimeEvent)
                    {
                        eventName = MyUmlConstants.TimeEventName;
                        targetElementText = GetTimeEventWhenValue(targetEventObject.Identifier);
                        referencedElementId = SourceRepository.GetOutReferences(targetEventObject, MyUmlConstants.TimeEvent_WhenReference).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(eventName))
                    {
                        // The guid is built from the fixed key, the event name and the trigger's
                        // own id, then stored against the event id in an xref entry.
                        var guidEventCallDirectlyinOp = GuidGenerator.GetGuid(new[] { "EventCallDirectlyinOp", eventName, data.Identifier.Id });
                        StoreExternalIdInXrefEntry(data, eventId.Id, guidEventCallDirectlyinOp, "EventCallDirectlyinOp");

                        string tags = string.Format(MyUmlAndEaUmlTypeConverter.FormatAsOpStereotypeOnly, eventName);
                        data.AddToReturn(CreateXref(data.New.Object, data.Table, "NoteLink", "", "", tags, null, null));
                    }
                }
            }

            // The xref text joins the referenced element id, as a new property, with the event
            // text, as a property. For example, a call event with an operation reference and no
            // text yields only the first part.
            string propertiesText = string.Empty;
            if (referencedElementId != null)
            {
                propertiesText += string.Format(MyUmlAndEaUmlTypeConverter.FormatAsNewProperty, referencedElementId);
            }
            if (!string.IsNullOrEmpty(targetElementText))
            {
                propertiesText += string.Format(MyUmlAndEaUmlTypeConverter.FormatAsProperty, targetElementText);
            }
            // The "Trigger" xref is only created when at least one of the two parts is present.
            if (!string.IsNullOrEmpty(propertiesText))
            {
                data.AddToReturn(CreateXrefWithDescription(data.New, data.Table, "Trigger", propertiesText, MyUmlAndEaUmlTypeConverter.FormatAsProperty));
            }
            #endregion

            return true;
        }

        protected override bool Convert_UnmarshallAction(ToEaDBConversionData data)
        {
            // Only the common action conversion runs; no property is set after it.
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_Usage(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Usage;
            data.ConnectorType = "Usage";

            return true;
        }

        protected override bool Convert_UseCase(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.UseCase;
            data.ObjectType = "UseCase";

            string includeIds = string.Empty;
            // The counter starts at 1, so with two includes the guids are built from "1" and "2"
            // plus the use case id. Each include of the same use case therefore gets different
            // guid inputs.
            int includeCount = 1;

            #region AllUseCaseIncludes

            foreach (IIntermediateObject includedUseCase in GetOwnedObjectsOfType(data.Identifier, AllUmlTypes.Include))
            {
                string guid = GuidGenerator.GetGuid(new[] { includeCount.ToString(), data.Identifier.Id, "UseCaseInclude" });
                StoreExternalIdInXrefEntry(data, includedUseCase.Identifier.Id, guid, "UseCaseInclude");

                // Each pass formats the previous includeIds together with the included use case's
                // name, so the string grows by one entry per include.
                includeIds = string.Format(MyUmlAndEaUmlTypeConverter.FormatAsIncludedUseCaseGuid, includeIds, includedUseCase.GetPropertyValue(MyUmlAndEaUmlTypeConverter.NAME_TONAME, "IncludedUseCase", string.Empty));
                includeCount++;
            }
            #endregion

            // With no owned includes, IncludeGuids is written as an empty string.
            data.New.SetProperty("IncludeGuids", includeIds);

            return true;
        }

        protected override bool Convert_ValuePin(ToEaDBConversionData data)
        {
            // The pin's value specification is turned into text first, and then the input pin
            // conversion runs; its result is returned as is.
            data.New.SetProperty("PropertiesAndValues", ConvertValueOfValueSpecificationToString(data.Original.Object));
            return Convert_InputPin(data);
        }

        protected override bool Convert_ValueSpecificationAction(ToEaDBConversionData data)
        {
            SetActionProperty(data, "ObjectType", "ValueSpecificationAction");
            // The appended value comes from the value specification referenced through
            // OperationPreCondition.
            data.Append("value", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.OperationPreCondition, null));

            return true;
        }
    }
}
