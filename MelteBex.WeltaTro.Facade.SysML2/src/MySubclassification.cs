#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'Subclassification'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>Subclassification</c> is a <see cref="IMySpecialization"/> that is a <see cref="IMyClassifier"/> specifying a generalization relationship between a subclassifier and a superclassifier.
	/// </summary>
	public class MySubclassification : MySpecialization, IMySubclassification
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MySubclassification(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// The superclassifier of this Subclassification.
		/// <para>
		/// Source: V_9FE3CC379EE54BC19A3954C9DA1EF834.K_DEBC98EE458F41099DD56FBDD746B6B7
		/// </para>
		/// <para>
		/// Filter: ALL
		/// </para>
		/// </summary>
		public IMyClassifier? Superclassifier
		{
			get
			{
				// Reads General through a cast, so a general element that is not a classifier
				// reads as null rather than throwing.
				return General as IMyClassifier;
			}

			set
			{
				// Writes straight to General, so this and the base General property are always the
				// same stored value.
				General = value;
			}
		}

		/// <summary>
		/// The subclassifier of this Subclassification.
		/// <para>
		/// Source: V_9FE3CC379EE54BC19A3954C9DA1EF834.K_F6B90999412F488F9A88CE43C28C7BFC
		/// </para>
		/// <para>
		/// Filter: ALL
		/// </para>
		/// </summary>
		public IMyClassifier? Subclassifier
		{
			get
			{
				// Cast of Specific; a specific element that is not a classifier reads as null.
				return Specific as IMyClassifier;
			}

			set
			{
				// Shares storage with Specific; setting either changes both views.
				Specific = value;
			}
		}

		/// <summary>
		/// The owning classifier of this Subclassification, if any.
		/// </summary>
		public IMyClassifier? OwningClassifier
		{
			get
			{
				// Null both when there is no owning type and when the owner is not a classifier.
				return OwningType as IMyClassifier;
			}
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
