/*
 * Defines a message within an interaction, together with its two ends. A message holds optional
 * SendEvent and ReceiveEvent values of type IMyMessageEnd, and each end holds an optional Message,
 * so the link is stored on both sides through separate setters. MessageSorts classifies the
 * message.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

namespace MelteBex.DataModels.MyUml.Uml2.Interactions
{
	public partial interface IMyMessage : IMyMessageExt, IMyNamedElement
	{
		/// <summary>
		/// The declared default "AsynchCall" names the member with implicit value 1, whereas
		/// default(MessageSorts) is SynchCall (value 0).
		/// </summary>
		[DefaultValue("AsynchCall")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		MessageSorts MessageSort
		{
			get;
			set;
		}

		/// <summary>
		/// Optional, and typed as the general IMyNamedElement.
		/// </summary>
		[Implementation(ImplementationType.Ash, "MessageSignature")]
		[Constraint(UpperBound = 1)]
		IMyNamedElement Signature
		{
			get;
			set;
		}

		/// <summary>
		/// Derived, read-only IMyValueSpecification values flagged Private.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyValueSpecification> Arguments
		{
			get;
		}

		/// <summary>
		/// Optional, upper bound 1, under the Ash key "MessageConnector".
		/// </summary>
		[Implementation(ImplementationType.Ash, "MessageConnector")]
		[Constraint(UpperBound = 1)]
		IMyConnector Connector
		{
			get;
			set;
		}

		/// <summary>
		/// The only member here marked GenSource. It is required and read-only, so it has no
		/// setter.
		/// </summary>
		[Implementation(ImplementationType.GenSource)]
		[Constraint(LowerBound = 1, UpperBound = 1, IsReadOnly = true)]
		IMyInteraction Interaction
		{
			get;
		}

		/// <summary>
		/// Both ends are optional with upper bound 1, so a message may have neither set.
		/// </summary>
		[Implementation(ImplementationType.Ash, "SendEvent")]
		[Constraint(UpperBound = 1)]
		IMyMessageEnd SendEvent
		{
			get;
			set;
		}

		[Implementation(ImplementationType.Ash, "ReceiveEvent")]
		[Constraint(UpperBound = 1)]
		IMyMessageEnd ReceiveEvent
		{
			get;
			set;
		}

	}

	[Class(true)]
	public partial interface IMyMessageEnd : IMyNamedElement
	{
		/// <summary>
		/// Back-reference under the Ash key "Message". Setting it and setting a message's SendEvent
		/// or ReceiveEvent are separate calls in this interface.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Message")]
		[Constraint(UpperBound = 1)]
		IMyMessage Message
		{
			get;
			set;
		}

	}

	/// <summary>
	/// Values are implicit, from SynchCall = 0 to Reply = 5, so reordering members changes them.
	/// </summary>
	public enum MessageSorts
	{
		SynchCall,
		AsynchCall,
		AsynchSignal,
		CreateMessage,
		DeleteMessage,
		Reply
	}

}
