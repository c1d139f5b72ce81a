/*
 * Turns an intermediate reference into a typed reference object by matching its group name against
 * resource strings, and for some groups also by checking the type of the source or target model
 * object resolved through the facade. Each matched group maps to one reference class, a few groups
 * map to null, and unmatched names fall back to GenericReference. An exception thrown while
 * choosing or constructing inside the try block is logged as a warning and answered with a
 * GenericReference.
 */
using System;
using System.Runtime.CompilerServices;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.References.DataModels;
using Microsoft.Extensions.Logging;


namespace MelteBex.WeltaTro.References.Conversion
{
	public static class IntermediateReferenceToReference
	{
		private readonly static ILogger Log = LogManager.CreateLogger(typeof(IntermediateReferenceToReference));

		/// <summary>
		/// The facade is checked first because it serves both lookups and every constructor; a null
		/// reference instead throws on reading Source, which lies outside the try block.
		/// </summary>
		public static MelteBex.WeltaTro.References.DataModels.IReference Convert(this MelteBex.WeltaTro.Contracts.IntermediateReference reference, MelteBex.WeltaTro.Facade.IWeltaTroFacade factory)
		{
			if (factory == null)
			{
				throw new ArgumentNullException("factory");
			}
			// The 'as' casts leave either lookup null when the object is not an IMyNamedElement,
			// so the type tests below fall to their else branches; for example, an unresolved
			// source under the first group yields a ClassifierReference.
			MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement namedElement = factory.GetModelObject(reference.Source) as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
			MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement modelObject = factory.GetModelObject(reference.Target) as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
			
			MelteBex.WeltaTro.References.DataModels.IReference weltaTroReference;
			try
			{
				string str = reference.GroupName;

				// C# string equality is ordinal, so a group name differing only in case or
				// whitespace misses every branch and ends in GenericReference.
				if (str == StringResources.GetString(6365))
				{
					if (namedElement is MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation)
					{
						weltaTroReference = new OperationReturnTypeReference(reference, factory);
					}
					else if (namedElement is MelteBex.DataModels.MyUml.Uml2.CompositeStructure.IMyConnectorEnd)
					{
						weltaTroReference = null;
					}
					else
					{
						weltaTroReference = new ClassifierReference(reference, factory);
					}
				}
				else if (str == StringResources.GetString(6339) || str == StringResources.GetString(6362))
				{
					// These two group names, like a connector-end source in the first branch,
					// produce no reference, so callers receive null.
					weltaTroReference = null;
				}
				else if (str == StringResources.GetString(6358) || str == StringResources.GetString(6316))
				{
					weltaTroReference = new CallOperationReference(reference, factory);
				}
				else if (str == StringResources.GetString(6388))
				{
					weltaTroReference = new DiagramReference(reference, factory);
				}
				else if (str == StringResources.GetString(6193))
				{
					// The source's owner decides: an association owner gives AssociationReference,
					// anything else, including a missing source, gives ConnectorReference.
					if (namedElement?.Owner is MelteBex.DataModels.MyUml.Uml2.Classes.IMyAssociation)
					{
						weltaTroReference = new AssociationReference(reference, factory);
					}
					else
					{
						weltaTroReference = new ConnectorReference(reference, factory);
					}
				}
				else if (str == StringResources.GetString(6265))
				{
					weltaTroReference = new CompositeDiagramReference(reference, factory);
				}
				else if (str == StringResources.GetString(6299))
				{
					if (modelObject is MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation)
					{
						weltaTroReference = new SequenceMessageOperationReference(reference, factory);
					}
					else if (modelObject is MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMySignal)
					{
						weltaTroReference = new SequenceMessageSignalReference(reference, factory);
					}
					else
					{
						weltaTroReference = new GenericReference(reference, factory);
					}
				}
				else if (str == StringResources.GetString(6248))
				{
					weltaTroReference = new TransitionTriggerReference(reference, factory);
				}
				else if (str == StringResources.GetString(6145))
				{
					weltaTroReference = new GuidTaggedValueReference(reference, factory);
				}
				else if (str == StringResources.GetString(6323))
				{
					if (modelObject is MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation)
					{
						weltaTroReference = new CallOperationReference(reference, factory);
					}
					else if (modelObject is MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyBehavior)
					{
						weltaTroReference = new CallBehaviorReference(reference, factory);
					}
					else
					{
						weltaTroReference = new GenericReference(reference, factory);
					}
				}
				else if (str == StringResources.GetString(6186))
				{
					weltaTroReference = new ConnectorWithRealizedInformationFlowsReference(reference, factory);
				}
				else if (str == StringResources.GetString(6222))
				{
					weltaTroReference = new InformationFlowReference(reference, factory);
				}
				else
				{
					weltaTroReference = new GenericReference(reference, factory);
				}
			}catch (Exception e)
			{
				Log.LogWarning(e, "Unsupported reference detected: {reference}", reference);
				// This fallback constructor runs outside any handler, so an exception from it
				// reaches the caller.
				weltaTroReference = new GenericReference(reference, factory);
			}

			return weltaTroReference;
		}

	}
}
