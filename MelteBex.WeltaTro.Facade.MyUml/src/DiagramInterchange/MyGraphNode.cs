/*
 * Wraps an intermediate object as a diagram node. Its bounds, z-order and hyperlink are properties
 * stored as invariant strings on IntermediateObject, while its element, image and connection are
 * named references. HyperlinkedElement turns a hyperlink of the form "MyUml:<id>" into a model
 * object by looking the id up through OwningFacade. The provider maps the definition
 * "CcDiGraphNode" to this class.
 */
using System;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.DiagramInterchange
{
    internal class MyGraphNode : MyNamedElement, IMyGraphNode
    {
        /// <summary>
        /// The connection is stored as a plain IMyNamedElement reference. The getter's as-cast
        /// gives null when the stored element is not an IConnection, and the setter passes null
        /// when the value is not an IMyNamedElement.
        /// </summary>
        public IConnection Connection
        {
            get => GetNullableSingleReference<IMyNamedElement>("Connection") as IConnection;
            set => AddReference("Connection", value as IMyNamedElement);
        }

        /// <summary>
        /// The result is computed from Hyperlink on each read and never cached, so a new Hyperlink
        /// value takes effect at once.
        /// </summary>
        public IMyNamedElement HyperlinkedElement
        {
            get
            {
                IMyNamedElement myNamedElement = null;

                // Only hyperlinks with the ordinal prefix "MyUml:" are resolved; any other form,
                // such as the empty one of a node without a hyperlink, gives null.
                if (Hyperlink.StartsWith("MyUml:", StringComparison.Ordinal))
                {
                    // Replace removes every occurrence of "MyUml:", not just the prefix. For
                    // example, "MyUml:abc" gives the id "abc".
                    string mintId = Hyperlink.Replace("MyUml:", "");

                    // The id string is cast to Identifier for the lookup. A found object that is
                    // not an IMyNamedElement also gives null.
                    myNamedElement = OwningFacade.GetModelObject((Identifier)mintId) as IMyNamedElement;
                }

                return myNamedElement;
            }
        }

        public MyGraphNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ea_DiagramObject;
        
        #region Specific properties

        /// <summary>
        /// Each of the four bounds is stored on its own. Nothing here checks that Left is at most
        /// Right or keeps Top and Bottom in order.
        /// </summary>
        public long Bottom
        {
            get => IntermediateObject.GetPropertyValue<long>("Bottom");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Bottom", value.ToInvariantString());
        }

        public string Hyperlink
        {
            get => IntermediateObject.GetPropertyValue<string>("Hyperlink");
            // HyperlinkedElement calls StartsWith directly on the value read here, so it needs
            // Hyperlink to be non-null.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Hyperlink", value.ToInvariantString());
        }

        public long Left
        {
            get => IntermediateObject.GetPropertyValue<long>("Left");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Left", value.ToInvariantString());
        }

        public long Right
        {
            get => IntermediateObject.GetPropertyValue<long>("Right");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Right", value.ToInvariantString());
        }

        public long Top
        {
            get => IntermediateObject.GetPropertyValue<long>("Top");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Top", value.ToInvariantString());
        }

        public long ZOrder
        {
            get => IntermediateObject.GetPropertyValue<long>("ZOrder");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("ZOrder", value.ToInvariantString());
        }
        #endregion

        #region Specific references

        public IMyNamedElement Element
        {
            get => GetNullableSingleReference<IMyNamedElement>("Element");
            set => AddReference("Element", value);
        }
        /// <summary>
        /// Image is typed as IMyClass, unlike Element. Each reference uses its own key for both get
        /// and set.
        /// </summary>
        public IMyClass Image
        {
            get => GetNullableSingleReference<IMyClass>("Image");
            set => AddReference("Image", value);
        }
        #endregion
    }
}
