using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Migrations
{
	/// <summary>
	/// Migration interface, which updates the model as a single migration step.
	/// </summary>
	public interface IMigration
	{
		/// <summary>
		/// Define a lower bound for a migration, which will be applied ever
		/// </summary>
		const string SINCE_EVER = "0.0.0";
		
		/// <summary>
		/// Define an upper bound for migrations to always be applied
		/// </summary>
		const string MAX_VERSION = "999.0.0";

		/// <summary>
		/// Define an upper bound for migrations 
		/// </summary>
		const string LATEST_RELEASE_VERSION = "";

		/// <summary>
		/// Gets or sets the repository, i.e. the basic model abstraction.
		/// </summary>
		/// <value>
		///	The repository.
		/// </value>
		IIntermediateRepository Repository { get; set; }
		
		/// <summary>
		/// Gets or sets the view, which can determine, whether it should be processed considering performance improvements.
		/// </summary>
		/// <value>
		/// The view.
		/// </value>
		IModelView View { get; set; }
	}
}
