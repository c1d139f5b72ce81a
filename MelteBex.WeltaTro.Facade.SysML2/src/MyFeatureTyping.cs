/*
 * Presents a feature typing as a specialization: the typed feature is its specific side and the
 * type is its general side. The owning feature is the typed feature again.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
   using System;
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureTyping : MySpecialization, IMyFeatureTyping
	{
        public MyFeatureTyping(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IMyFeature TypedFeature {
          get {
            // Null when the specific element is not a feature.
            return this.Specific as IMyFeature;
          }
          set {
            base.Specific = value;
          }
        }
        public IMyType Type {
          get {
            return this.General;
          }
          set {
            // Type reads and writes General directly.
            base.General = value;
          }
        }
        public IMyFeature OwningFeature {
          get {
            return this.TypedFeature;
          }
        }
	}
}
