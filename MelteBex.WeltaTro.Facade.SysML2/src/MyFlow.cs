/*
 * Presents a flow as a connector. Its payload comes from an owned payload feature, its source
 * output and target input from the owned features of its first and second ends, its behaviors from
 * its types, and its interactions from its associations.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
   using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFlow : MyConnector, IMyFlow
	{
        public MyFlow(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IEnumerable<IMyClassifier> PayloadType {
          get {
            // With no payload feature the payload type is empty; otherwise it is those types of
            // the payload feature that are classifiers.
            if (this.PayloadFeature != default) {
              return this.PayloadFeature.OclAsType<IMyFeature>().Type.OfType<IMyClassifier>();
            }
            return Enumerable.Empty<IMyClassifier>();
          }
        }
        public IMyFeature SourceOutputFeature {
          get {
            // The source output is the first owned feature of the first end; null when the flow has
            // no ends or when that end owns no features.
            if (this.ConnectorEnd.Count() >= 1) {
              if (!this.ConnectorEnd.First().OclAsType<IMyType>().OwnedFeature.IsEmpty()) {
                return this.ConnectorEnd.First().OclAsType<IMyType>().OwnedFeature.First();
              }
            }
            return null;
          }
        }
        public IMyPayloadFeature PayloadFeature {
          get {
            // Only the first owned payload feature counts; any further ones are ignored.
            return this.OwnedFeature.OfType<IMyPayloadFeature>().FirstOrDefault();
          }
        }
        public IMyFeature TargetInputFeature {
          get {
            // Needs at least two ends because the target is read from the second end. With fewer
            // ends, or when that end owns no features, the result is null.
            if (this.ConnectorEnd.Count() >= 2) {
              if (!this.ConnectorEnd.ElementAt(1).OclAsType<IMyType>().OwnedFeature.IsEmpty()) {
                return this.ConnectorEnd.ElementAt(1).OclAsType<IMyType>().OwnedFeature.First();
              }
            }
            return null;
          }
        }
        public IEnumerable<IMyFlowEnd> FlowEnd {
          get {
            // Only ends that are flow ends are kept; other connector ends are skipped.
            return this.ConnectorEnd.OfType<IMyFlowEnd>();
          }
        }
        public IEnumerable<IMyBehavior> Behavior {
          get {
            return this.Type.SelectByKind<IMyBehavior>();
          }
        }
        public IEnumerable<IMyFeature> Parameter {
          get {
            return this.DirectedFeature.Order();
          }
        }
        public IEnumerable<IMyInteraction> Interaction {
          get {
            return this.Association.OfType<IMyInteraction>().Order();
          }
        }
	}
}
