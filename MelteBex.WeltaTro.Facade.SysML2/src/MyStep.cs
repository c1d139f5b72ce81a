#nullable enable

using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'Step'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>Step</c> is a <see cref="IMyFeature"/> that is also a <see cref="IMyType"/> that is owned by a behavior or interface and has an implied reference to its owning type as a <c>context</c> for evaluating any expressions it contains.
	/// </summary>
	public class MyStep : MyFeature, IMyStep
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MyStep(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// The <see cref="IMyFeature"/>s that are <see cref="IMyFeature.Direction"/>ed; e.g. input or output Features.
		/// <para>
		/// Source: K_A602140BE79B42218443DAB1EC00A80F - MyProperty('F_E278B1882CA746F496DA1DA3DA9DA7EA','E278B1882CA746F496DA1DA3DA9DA7EA') = "true"
		/// </para>
		/// <para>
		/// Filter: ALL
		/// </para>
		/// <para>
		/// Order By Group: MyProperty('F_649A7B2FB20A457F876F71E43252C0BB','649A7B2FB20A457F876F71E43252C0BB') = "3"
		/// </para>
		/// </summary>
		public IEnumerable<IMyFeature> Parameter
		{
			get
			{
				// Order() uses the default comparer of the feature type, so the result depends on
				// how that type compares, and it throws during enumeration if no comparer is
				// available.
				return DirectedFeature.Order();
			}
		}

		/// <summary>
		/// The composition of this Step.
		/// <para>
		/// Source: V_CDA60A76BC0C4A34B4F0A187FF3D4377.D_E18494EA053A4D88A61CA15A32231D06
		/// </para>
		/// <para>
		/// Filter: ALL
		/// </para>
		/// </summary>
		public IEnumerable<IMyBehavior> Behavior
		{
			get
			{
				// Only those types that are behaviors are kept; a step typed by non-behavior types
				// yields an empty sequence.
				return Type.OfType<IMyBehavior>();
			}
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
