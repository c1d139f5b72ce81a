/*
 * Maps each UML element kind onto a row for the target repository by filling in the shared
 * ToEaDBConversionData, with one override per kind. Each override picks the target table
 * (t_connector for relations, t_object for nodes, t_attribute for literals), the target type, the
 * object or connector type, and extra values through cld or meta-info on data.New. Most overrides
 * are fixed assignments. Dependency, InformationFlow, InstanceSpecification and InteractionUse
 * inspect references or referenced objects to choose values, or hand extra items back through
 * AddToReturn. Every override here returns true except Event, which returns the base SignalEvent
 * result.
 */
using System;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Common;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        protected override bool Convert_Dependency(ToEaDBConversionData data)
        {
            // Table and type start as a plain connector. The branches below only refine them, so
            // when NamedType is "Create" these two values stand and ConnectorType keeps whatever
            // it held before this call.
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.etConnector;
            // The "derive" stereotype wins over every other check, so a derive dependency between
            // interfaces still becomes an abstraction, not a usage.
            if (data.Original.Object.HasStereotype(SourceRepository, "derive"))
            {
                data.Type = AllEaTypes.etAbstraction;
                data.ConnectorType = EaRelationTypes.DependencyDerive;
            }
            else if (data.Original.GetMetaInfo("NamedType") != "Create")
            {
                // SingleOrDefault yields null when there is no Client or Supplier reference and
                // throws when there is more than one, so a dependency with two clients fails here.
                var client = data.OutReferences.GetReferences("Client").SingleOrDefault();
                var supplier = data.OutReferences.GetReferences("Supplier").SingleOrDefault();
                var clientObject = SourceRepository.GetObject(client);
                var supplierObject = SourceRepository.GetObject(supplier);
                // It becomes a usage when both ends resolve and either end is an Interface. For
                // example, Class to Interface gives etUsage, while Class to Class falls to the
                // "Create" connector branch.
                var isUsage = clientObject != null
                              && supplierObject != null
                              && (clientObject.GetUmlType() == AllUmlTypes.Interface
                                  || supplierObject.GetUmlType() == AllUmlTypes.Interface);
                if (isUsage)
                {
                    data.Type = AllEaTypes.etUsage;
                    data.ConnectorType = AllEaTypes.etUsage.ToInvariantString();
                    // The connector type is written both as a property and as meta-info, and
                    // SubType is cleared with an empty string rather than left as it was.
                    data.New.SetProperty("Connector_Type", data.ConnectorType);
                    data.New.SetProperty("SubType", string.Empty);
                    data.New.SetMetaInfo("Connector_Type", data.ConnectorType);
                }
                else
                {
                    data.Type = AllEaTypes.etConnector;
                    data.ConnectorType = "Create";
                }
            }
            return true;
        }

        protected override bool Convert_Deployment(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.ConnectorType = EaRelationTypes.Deployment;
            data.Type = AllEaTypes.etDeployment;
            return true;
        }

        protected override bool Convert_DeploymentSpecification(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            // DString and FileName are read without a default, while Version falls back to an
            // empty string.
            data.cld("DString", data.Original.GetProperty("DString"));
            data.Type = AllEaTypes.etArtifact;
            data.ObjectType = "Artifact";
            data.cld("Version", data.Original.GetProperty("Version", string.Empty));
            data.cld("FileName", data.Original.GetProperty("FileName"));
            return true;
        }

        protected override bool Convert_DestroyObjectAction(ToEaDBConversionData data)
        {
            // Table and type are not set here, so they keep whatever values data already held.
            // OnInstance and Concurrency fall back to "false" when the original lacks them.
            CopyMetaInfoNameToEA(data, "Name", "Alias");
            data.cld("OnInstance", data.Original.GetProperty("OnInstance", "false"));
            data.cld("Concurrency", data.Original.GetProperty("Concurrency", "false"));
            return true;
        }

        protected override bool Convert_Device(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etDevice;
            data.ObjectType = "Device";
            return true;
        }

        protected override bool Convert_Enumeration(ToEaDBConversionData data)
        {
            // An enumeration is stored as a data-type object, and only ObjectType marks it as an
            // enumeration.
            data.Type = AllEaTypes.etDataType;
            data.ObjectType = "Enumeration";
            data.Table = EaTable.t_object;
            return true;
        }

        protected override bool Convert_EnumerationLiteral(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_attribute;
            // A literal with no Default property gets "0".
            data.cld("Default", data.Original.GetProperty("Default", "0"));
            data.Type = AllEaTypes.etEnumLiteral;
            return true;
        }

        protected override bool Convert_Event(ToEaDBConversionData data)
        {
            // events are special in EA they are sparx-systems "signals", in WeltaTro they are sparx-systems "events"
            data.WithYieldBreak();
            // The returned value is whatever the base class's signal-event conversion returns, not
            // a fixed true.
            return base.Convert_SignalEvent(data);
        }

        protected override bool Convert_ExceptionHandler(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etException;
            data.ObjectType = "Exception";
            return true;
        }

        protected override bool Convert_ExecutionEnvironment(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etNode;
            data.ObjectType = "Node";
            return true;
        }

        protected override bool Convert_ExpansionNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etExpansionNode;
            data.ObjectType = "ExpansionNode";
            return true;
        }

        protected override bool Convert_ExpansionRegion(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            // The original mode is lowercased, defaulting to "parallel", while the Mode meta-info
            // below is always "PARALLEL" whatever the original says. For example, "ITERATIVE"
            // gives RegionMode "iterative" but Mode "PARALLEL".
            data.cld("RegionMode", data.Original.GetProperty("RegionMode", "PARALLEL").ToLower());
            data.New.SetMetaInfo("Mode", "PARALLEL");
            data.Type = AllEaTypes.etAct_Expansion;
            data.ObjectType = "Action";
            return true;
        }

        protected override bool Convert_Extend(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.ConnectorType = EaRelationTypes.UseCaseExtend;
            data.Type = AllEaTypes.etDependency;
            // The single-letter subtype "e" separates extend from include, which uses "i" below.
            data.SubType = "e";
            return true;
        }

        protected override bool Convert_Extension(ToEaDBConversionData data)
        {
            // Table and Type are left untouched here; only the connector type and a Type value
            // defaulting to "provides" are set.
            data.ConnectorType = EaRelationTypes.ComponentRealization;
            data.cld("Type", data.Original.GetProperty("Type", "provides"));
            return true;
        }

        protected override bool Convert_FinalState(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = "FinalState";
            data.Type = AllEaTypes.etSimpleState;
            // Final state and initial node share the simple-state family and differ only in
            // ObjectType and type; all three nodes with Kind set "regular".
            data.New.SetMetaInfo("Kind", "regular");
            return true;
        }

        protected override bool Convert_FlowFinalNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = "FlowFinal";
            data.New.SetMetaInfo("Kind", "regular");
            data.Type = AllEaTypes.etFlowFinal;
            return true;
        }

        protected override bool Convert_ForkNode(ToEaDBConversionData data)
        {
            // Fork and join both map to etSynchronization and differ only by Direction ("fork" or
            // "join") and ObjectType.
            data.Type = AllEaTypes.etSynchronization;
            data.cld("Direction", "fork");
            data.Table = EaTable.t_object;
            data.ObjectType = "ForkNode";
            return true;
        }

        protected override bool Convert_Gate(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = "PseudoState";
            // A gate becomes an entry-point pseudo-state.
            data.Type = AllEaTypes.etEntryPoint;
            return true;
        }

        protected override bool Convert_Generalization(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.ConnectorType = EaRelationTypes.Generalization;
            data.Type = AllEaTypes.etGeneralization;
            return true;
        }

        protected override bool Convert_Include(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.etInclude;
            data.ConnectorType = EaRelationTypes.UseCaseInclude;
            data.SubType = "i";
            return true;
        }

        protected override bool Convert_InformationFlow(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.etInstantation;
            data.Table = EaTable.t_connector;
            data.ConnectorType = EaRelationTypes.DependencyCreate;
            var informationFlowTargets = data.OutReferences.GetReferences("InformationTarget");
            // The target identifiers are joined with the legacy separator, so two targets A and B
            // give "A" + separator + "B". With no targets the result is empty, and no diagram-line
            // property is added.
            var source = string.Join(LegacyConversionByObject.Separator.ToString(), informationFlowTargets);

            if (!string.IsNullOrEmpty(source))
            {
                // The diagram-line property is attached to data.New in the connector table and
                // returned alongside the connector itself.
                data.AddToReturn(CreateIntermediateProperty(
                                     data.New,
                                     data.Table,
                                     EaConnectorProperties.DiagramLine,
                                     source,
                                     "m=*..1 Instantiation;s=,,-1,0,0"));
            }

            return true;
        }

        protected override bool Convert_InformationItem(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etNote;
            return true;
        }

        protected override bool Convert_InitialNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = "StartState";
            data.Type = AllEaTypes.etStateNode;
            data.New.SetMetaInfo("Kind", "regular");
            return true;
        }

        protected override bool Convert_InputPin(ToEaDBConversionData data)
        {
            // Only the Type value is set; table and target type stay as they were on data.
            data.cld("Type", "inputpin");
            return true;
        }

        protected override bool Convert_InstanceSpecification(ToEaDBConversionData data)
        {
            // One intermediate reference labelled "Class" is returned per Classifier reference.
            // With no classifiers none is added, and the instance is still written as an object.
            foreach (var source in data.OutReferences.GetReferences("Classifier"))
            {
                data.AddToReturn(new IntermediateReference(data.Identifier, source, "Class"));
            }

            data.Table = EaTable.t_object;
            data.ObjectType = "InstanceSpecification";
            data.Type = AllEaTypes.etObject;
            return true;
        }

        protected override bool Convert_Interaction(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etUMLDiagram;
            data.ObjectType = "Interaction";
            return true;
        }

        protected override bool Convert_InteractionFragment(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etSDGraphical;
            return true;
        }

        protected override bool Convert_InteractionUse(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etInteractionUse;
            data.ObjectType = "InteractionUse";
            // The predicate depends on what the use points at: "REFInteraction" when it is an
            // Interaction, "REF" for any other referenced type.
            var referencedObject = GetReferencedObject(data.Original.Object);
            if (referencedObject.GetUmlType() == AllUmlTypes.Interaction)
            {
                data.New.SetMetaInfo("Predicate", "REFInteraction");
            }
            else
            {
                data.New.SetMetaInfo("Predicate", "REF");
            }
            return true;
        }

        protected override bool Convert_Interface(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = "Interface";
            data.Type = AllEaTypes.etInterface;
            return true;
        }

        protected override bool Convert_InterfaceRealization(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.etImplements;
            // Interface realization keeps its own relation type, unlike Extension, which uses the
            // component-realization type.
            data.ConnectorType = EaRelationTypes.InterfaceRealization;
            return true;
        }

        protected override bool Convert_InterruptibleActivityRegion(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.etActivityRegion;
            data.ObjectType = "ActivityRegion";
            return true;
        }

        protected override bool Convert_JoinNode(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.etSynchronization;
            data.Table = EaTable.t_object;
            data.ObjectType = "JoinNode";
            // This matches the fork mapping above except for Direction "join" and ObjectType
            // "JoinNode".
            data.cld("Direction", "join");
            return true;
        }
    }
}
