/*
 * Supplies facades for the MyUml model by building a map from definition names to wrapper
 * constructors and passing it to MyUmlModelFacade.CreateAsync. The map joins three hand-written
 * creators for the diagram types with creators found by reflection. For each supported definition,
 * a type named after it is looked up in the executing assembly, and its (IIntermediateObject,
 * IWeltaTroFacade) constructor is turned into a delegate. Each of the three entry points rebuilds
 * this map on every call, so the reflection runs each time. Only the assembly and
 * intermediate-object paths pass this provider on to the facade.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.Contract;
using MelteBex.WeltaTro.Facade.MyUml.DiagramInterchange;

namespace MelteBex.WeltaTro.Facade.MyUml.Internal.DryadModel
{
    internal class DryadModelFacadeProvider : IWeltaTroFacadeProvider
    {
        /// <summary>
        /// Holds the hand-written creators keyed by definition name. They are copied first into
        /// every map that CreateDef2WrapperFunc returns, and a reflected creator with the same key
        /// makes that copy throw.
        /// </summary>
        private readonly Dictionary<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> _def2CreationDelegate;

        public DryadModelFacadeProvider()
        {
            // The names serve two roles: they are the definitions this provider reports, and each
            // one is tried as a type-name suffix in CreateDef2WrapperFunc. A name with no matching
            // wrapper type adds no reflected creator.
            SupportedDefinitions = new[]
                {
                    "AbstractMetaDataClass",
                    "AbstractMetaDataProperty",
                    "AbstractMetaDataReference",
                    "AbstractWeltaTroObject",
                    "AbstractWeltaTroReadOnlyObject",
                    "AbstractVirtualRepositoryResource",
                    "ActivitiesModel",
                    "ActivityGraph",
                    "ActivityModel",
                    "ActivityParameterNode",
                    "ActivityPartition",
                    "ActivitySuperState",
                    "ActorGeneralization",
                    "ActorInstance",
                    "AnchorResource",
                    "ArchiSurePackage",
                    "Artifact",
                    "Association",
                    "AssociationClass",
                    "CcActivityModel",
                    "CcActor",
                    "CcAssociation",
                    "CcBlock",
                    "CcClass",
                    "CcDiGraph",
                    "CcDiGraphEdge",
                    "CcDiGraphNode",
                    "CcDiagram",
                    "CcFolder",
                    "CcGeneralization",
                    "CcModel",
                    "CcNote",
                    "CcPart",
                    "CcProject",
                    "CcStateMachine",
                    "CcTestObject",
                    "CcUseCase",
                    "CcUseCaseModel",
                    "CompositeState",
                    "Connector",
                    "Device",
                    "Diagram",
                    "Donator",
                    "FinalState",
                    "FinalVertex",
                    "FlowNode",
                    "FlowPin",
                    "Folder",
                    "Generalization",
                    "GeneralOrdering",
                    "GenericHistory",
                    "HomogenousCollection",
                    "Image",
                    "InformationFlow",
                    "Interaction",
                    "InteractionFragment",
                    "Model",
                    "Node",
                    "NoteLink",
                    "ObjectNode",
                    "OccurrenceSpecification",
                    "OpaqueAction",
                    "Operation",
                    "Package",
                    "Partition",
                    "PinSet",
                    "Port",
                    "Pseudostate",
                    "RealizeClassifierStereotype",
                    "Region",
                    "SimpleState",
                    "State",
                    "StateMachine",
                    "StateVertex",
                    "StereotypedElement",
                    "StoreResource",
                    "StructuredClassifier",
                    "TaggedValue.Container",
                    "TestObject",
                    "Transition",
                    "UmlActivityParameterNode",
                    "UmlPartition",
                    "UseCase",
                    "DependencyVertex",
                    "InformationFlowVertex",
                    "ReconcileInformation",
                    "SeparateInformation",
                    "UnknownAgain",
                    "UnknownOnce",
                    "UnknownTest1",
                    "UnknownTest19",
                };

            // These three definitions also appear in SupportedDefinitions. If reflection also
            // found a MyUmlType_ type for one of them, adding the same key a second time in
            // CreateDef2WrapperFunc would throw ArgumentException.
            _def2CreationDelegate = new()
            {
                ["CcDiGraph"] = (intermediateObject, weltaTroFacade) => new MyGraph(intermediateObject, weltaTroFacade),
                ["CcDiGraphEdge"] = (intermediateObject, weltaTroFacade) => new MyGraphEdge(intermediateObject, weltaTroFacade),
                ["CcDiGraphNode"] = (intermediateObject, weltaTroFacade) => new MyGraphNode(intermediateObject, weltaTroFacade),
            };
        }

        /// <summary>
        /// All three entry points pass the same "*", "*" arguments and a map built from the
        /// executing assembly. They differ only in the source handed to CreateAsync.
        /// </summary>
        public Task<IWeltaTroFacade> GetFacadeOfAssemblyAsync(string assemblyLocation, CancellationToken cancellationToken)
        {
            IImmutableDictionary<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> def2WrapperFunc = CreateDef2WrapperFunc(Assembly.GetExecutingAssembly());

            // This provider is passed along with the map, as in GetFacadeOfIoAsync, while
            // GetFacadeOfFacadeAsync calls an overload without it.
            return MyUmlModelFacade.CreateAsync(assemblyLocation, "*", "*", def2WrapperFunc, this, cancellationToken);
        }

        public Task<IWeltaTroFacade> GetFacadeOfIoAsync(IIntermediateObject intermediateObject, CancellationToken cancellationToken)
        {
            IImmutableDictionary<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> def2WrapperFunc = CreateDef2WrapperFunc(Assembly.GetExecutingAssembly());

            return MyUmlModelFacade.CreateAsync(intermediateObject, "*", "*", def2WrapperFunc, this, cancellationToken);
        }

        public Task<IWeltaTroFacade> GetFacadeOfFacadeAsync(IWeltaTroFacade facade, CancellationToken cancellationToken)
        {
            IImmutableDictionary<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> def2WrapperFunc = CreateDef2WrapperFunc(Assembly.GetExecutingAssembly());

            return MyUmlModelFacade.CreateAsync(facade, "*", "*", def2WrapperFunc, cancellationToken);
        }

        /// <summary>
        /// Set once in the constructor, and reflection tries the names in the order given there.
        /// </summary>
        public IEnumerable<string> SupportedDefinitions { get; }
        /// <summary>
        /// Builds the map from definition names to creators, falling back to the executing assembly
        /// when the assembly is null. For an assembly whose simple name is "A" and the definition
        /// "Port", the type looked up is "A.Uml2.MyUmlType_Port". It adds a creator only if that
        /// type exists and has a public constructor taking exactly (IIntermediateObject,
        /// IWeltaTroFacade).
        /// </summary>
        public IImmutableDictionary<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> CreateDef2WrapperFunc(Assembly declaringAssembly = null)
        {
            if (declaringAssembly == null)
            {
                declaringAssembly = Assembly.GetExecutingAssembly();
            }

            // The query runs lazily when auxDict is built. Assembly.GetType returns null for an
            // unknown name and GetConstructor returns null when no public constructor matches, so
            // the where clauses drop those definitions instead of failing. InvokeToFunc turns each
            // remaining constructor into a delegate.
            var creationDelegates =
                from definition in SupportedDefinitions
                let typeName = declaringAssembly.GetName().Name + ".Uml2.MyUmlType_" + definition
                let type = declaringAssembly.GetType(typeName)
                where type != null
                let constructor = type.GetConstructor(new Type[] { typeof(IIntermediateObject), typeof(IWeltaTroFacade) })
                where constructor != null
                let creator = constructor.InvokeToFunc<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>()
                select new { definition, creator };

            // The key is the bare definition name, as for the hand-written creators;
            // ToImmutableDictionary throws if two delegates give the same name.
            var auxDict = creationDelegates.ToImmutableDictionary(cur => cur.definition, cur => cur.creator);
            // Hand-written creators are added first and reflected ones second. Dictionary.Add
            // throws ArgumentException on a key already present, so no definition can be served
            // both ways.
            var defDict = new Dictionary<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>>();
            foreach (KeyValuePair<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> def2CreationDelegate in _def2CreationDelegate)
            {
                defDict.Add(def2CreationDelegate.Key, def2CreationDelegate.Value);
            }

            foreach (KeyValuePair<string, Func<IIntermediateObject, IWeltaTroFacade, IWeltaTroObject>> keyValuePair in auxDict)
            {
                defDict.Add(keyValuePair.Key, keyValuePair.Value);
            }

            // A new immutable copy is returned on each call, so callers never share or alter the
            // working dictionary.
            return defDict.ToImmutableDictionary();
        }
    }
}
