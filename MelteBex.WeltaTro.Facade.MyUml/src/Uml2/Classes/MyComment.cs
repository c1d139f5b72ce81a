/*
 * Exposes a UML comment whose body is the element's documentation text and whose annotated
 * elements are tracked two ways at once: as "#annotatedElement" out-references and as dependency
 * connections. Adding writes both, removing clears both, and reading merges both sources, so an
 * element recorded in each is reported once.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
     internal class MyComment : MyNamedElement, IMyComment
    {
        public string Body
        {
            // Body and Documentation share one stored value, so writing either one changes what
            // the other returns.
            get { return Documentation; }
            set { Documentation = value; }
        }

        public IEnumerable<IMyUmlElement> AnnotatedElements
        {
            get
            {
                return Connections.Select(connection =>
                                              {
                                                  // For each connection, the first end not attached to
                                                  // this comment names the annotated element; a
                                                  // connection whose ends all point at this comment
                                                  // yields null, which OfType then drops.
                                                  var connectionEnd = connection.OwnedEnds.FirstOrDefault(end => !Equals(end.ConnectedElement, this));
                                                  if (connectionEnd == null) return null;
                                                  return connectionEnd.ConnectedElement;
                                              }).OfType<IMyUmlElement>().Union(GetOutReferences<IMyUmlElement>("#annotatedElement"));
            }
        }

        public void AddAnnotatedElement(IMyUmlElement element)
        {
            AddReference("#annotatedElement", element);

            // The dependency mirrors the reference so the element also shows up through
            // Connections; Union in AnnotatedElements keeps it from being listed twice.
            var myDependency = OwningFacade.CreateNewModelObject<IMyDependency>("");
            myDependency.SetConnectedElements(this, element);
        }

        public void RemoveAnnotatedElement(IMyUmlElement element)
        {
            DeleteReference("#annotatedElement", element);

            // Connections are gathered first and deleted afterwards, so no deletion happens while
            // Connections is being enumerated.
            var toDelete = new List<IMyUmlElement>();

            foreach (var connection in Connections)
            {
                // Any connection with an end on the element is removed, including ones not created
                // by AddAnnotatedElement.
                if (connection.OwnedEnds.Any(end => Equals(end.ConnectedElement, element)))
                {
                    toDelete.Add(connection as IMyUmlElement);
                }
            }

            foreach (var remainingConnection in toDelete)
            {
                OwningFacade.DeleteModelObjects(remainingConnection);
            }
        }

        public MyComment(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.Comment; }
        }
    }
}
