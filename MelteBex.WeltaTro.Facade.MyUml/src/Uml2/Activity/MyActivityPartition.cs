/*
 * Presents an intermediate object as an activity partition, keeping two flags as named properties
 * on it and deriving sub and super partitions from the inherited group hierarchy.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
	internal class MyActivityPartition : MyActivityGroup, IMyActivityPartition
	{
		public MyActivityPartition(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.ActivityPartition;

		public bool IsDimension
		{
			// False is passed for when no value is stored; the setter writes the flag as an
			// invariant string and keeps the object that AddOrUpdateProperty returns.
			get => IntermediateObject.GetPropertyValue(nameof(IsDimension), nameof(IsDimension), false);
			set => IntermediateObject =
				IntermediateObject.AddOrUpdateProperty(nameof(IsDimension), nameof(IsDimension), value.ToInvariantString());
		}

		public bool IsExternal
		{
			get => IntermediateObject.GetPropertyValue(nameof(IsExternal), nameof(IsExternal), false);
			set => IntermediateObject =
				IntermediateObject.AddOrUpdateProperty(nameof(IsExternal), nameof(IsExternal), value.ToInvariantString());
		}

		public IMyNamedElement Represents
		{
			get => GetNullableSingleReference<IMyNamedElement>(nameof(Represents));
			set => AddReference(nameof(Represents), value);
		}

		/// <summary>
		/// Sub groups of other kinds are skipped, and SuperPartition is null when the super group
		/// is not a partition.
		/// </summary>
		public IEnumerable<IMyActivityPartition> SubPartitions => SubGroups.OfType<IMyActivityPartition>();
		public IMyActivityPartition SuperPartition => SuperGroup as IMyActivityPartition;
	}
}
