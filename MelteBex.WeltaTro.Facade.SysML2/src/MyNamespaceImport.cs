/*
 * Imports memberships from one target namespace by asking it for its visible memberships with this
 * import's recursive and import-all flags, and skips a target already in the excluded set so
 * import cycles end.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyNamespaceImport : MyImport, IMyNamespaceImport
    {
        // Constructors
        public MyNamespaceImport (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)  {}

        // Methods

        // Derived properties

        public IMyNamespace ImportedNamespace
        {
            get
            {
                // Gives null when no target is a namespace, and SingleOrDefault throws if more
                // than one is.
                return Target.OfType<IMyNamespace>().SingleOrDefault(); 
            }
            set 
            {
                // Setting replaces every existing target with just this namespace.
                Target = new []{ value };
            }
        }
        
        public IEnumerable<IMyMembership> ImportedMemberships (IEnumerable<IMyNamespace> Excluded)
        {
            if (ImportedNamespace == null)
            {
                return Enumerable.Empty<IMyMembership>();
            }
            else if (Excluded.Contains(ImportedNamespace))
            {
                // An excluded target was already visited along this import chain, so it adds
                // nothing.
                return Enumerable.Empty<IMyMembership>();
            }
            else
            {
                return ImportedNamespace.VisibleMemberships (Excluded, IsRecursive, IsImportAll);
            }
        }
    }
} // end namespace MelteBex.WeltaTro.Facade.SysML2
