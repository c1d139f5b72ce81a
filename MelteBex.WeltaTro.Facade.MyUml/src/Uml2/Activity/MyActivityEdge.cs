/*
 * Presents an activity edge held in the intermediate object as typed UML properties. Single links
 * (source, target, guard, weight, interrupted region) are read through the base-class
 * single-reference lookups and written through AddReference. Multi-valued links come from
 * GetOutReferences. Activity is the owner viewed as an activity, and InStructuredNode is found by
 * walking up the ancestors. The class is exported under AllUmlTypes.None and does not override
 * UmlType.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.None)]
	internal class MyActivityEdge : MyNamedElement, IMyActivityEdge
	{
		/// <inheritdoc />
		public MyActivityEdge(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public IEnumerable<IMyInformationFlow> Abstractions => GetOutReferences<IMyInformationFlow>(bte.okt(23123));

		/// <inheritdoc />
		public IEnumerable<IConnectionEnd> OwnedEnds => GetOwnedEnds(this);

		/// <inheritdoc />
		public IMyUmlElement Source
		{
			// Source, Target, Guard and Weight use GetSingleReference, unlike Interrupts, which
			// uses the nullable lookup and so tolerates an unset reference.
			get { return GetSingleReference<IMyUmlElement>(bte.okt(23069)); }
			// The write goes through AddReference with a key argument distinct from the one the
			// getter looks up; Target, Guard, Interrupts and Weight follow the same pattern.
			set { AddReference(bte.okt(23268), value); }
		}

		/// <inheritdoc />
		public IMyUmlElement Target
		{
			// Target is typed only as IMyUmlElement, so any kind of UML element can come back
			// here.
			get { return GetSingleReference<IMyUmlElement>(bte.okt(23207)); }
			set { AddReference(bte.okt(23187), value); }
		}

		/// <inheritdoc />
		public IMyActivity Activity => Owner as IMyActivity;

		/// <inheritdoc />
		public IMyValueSpecification Guard
		{
			// Guard is a referenced value specification object, not a stored string property.
			get { return GetSingleReference<IMyValueSpecification>(bte.okt(23412)); }
			set { AddReference(bte.okt(23363), value); }
		}
		
		/// <inheritdoc />
		public IEnumerable<IMyActivityGroup> InGroups => GetOutReferences<IMyActivityGroup>(bte.okt(23339));
		
		/// <inheritdoc />
		public IMyStructuredActivityNode InStructuredNode => this.GetFirstAncestorOfType<IMyStructuredActivityNode>();
		
		/// <inheritdoc />
		public IMyInterruptibleActivityRegion Interrupts
		{
			// Nullable lookup: an edge that interrupts no region reads as null.
			get { return GetNullableSingleReference<IMyInterruptibleActivityRegion>(bte.okt(23308)); }
			set { AddReference(bte.okt(23527), value); }
		}

		/// <inheritdoc />
		public IEnumerable<IMyActivityEdge> RedefinedEdges => GetOutReferences<IMyActivityEdge>(bte.okt(23472));

		/// <inheritdoc />
		public IMyValueSpecification Weight
		{
			// Weight uses the same non-nullable lookup as Guard, so an unset weight is read the
			// same way an unset guard is.
			get { return GetSingleReference<IMyValueSpecification>(bte.okt(23446)); }
			set { AddReference(bte.okt(21609), value); }
		}
	}
}
