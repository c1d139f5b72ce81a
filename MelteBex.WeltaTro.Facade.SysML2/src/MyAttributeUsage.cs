using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
    using MelteBex.Model;
    using MelteBex.Model.Association1;
#endif
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;

    public class MyAttributeUsage
        : MyUsage
        , IMyAttributeUsage
    {
        public MyAttributeUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        /// <summary>
        /// Typed as IMyDataType, but only types that are IMyAttributeDefinition are kept. Other
        /// data types are left out.
        /// </summary>
        public IEnumerable<IMyDataType> AttributeDefinition
        {
            get
            {
                    return this.Type.OfType<IMyAttributeDefinition>();
            }
        }

        public bool IsReference
        {
            get
            {
                // Read-only here. Reads false when the property is absent.
                return this.IntermediateObject.GetPropertyValue("magicdraw/systemsmodeler:isReference", "http://www.magicdraw.com/schemas/SysML.xmi", false);
            }
        }
    }
}
