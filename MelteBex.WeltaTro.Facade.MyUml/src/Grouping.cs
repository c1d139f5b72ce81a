/*
 * Extension method that decides whether a UML model object gets a grouping figure. Objects that
 * are not UML elements, object nodes, comments and ports never do, the listed element kinds
 * qualify, and Group or Grouping stereotypes can turn that off.
 */
namespace MelteBex.WeltaTro.Facade.MyUml
{
	using System;

	using MelteBex.DataModels.MyUml.Uml2;
	using MelteBex.DataModels.WeltaTro.MetaData;

	using MelteBex.WeltaTro.Facade.MyUml;

	using u = MelteBex.DataModels.MyUml.Uml2;

	public static class Grouping
	{
		public static Boolean IsGroup(this IModelObject modelObject)
		{
			var myElement = modelObject as IMyUmlElement;
			if (myElement is null)
			{
				return false;
			}

			var validElement =
				   myElement is u.Activity.IMyObjectNode
				|| myElement is u.Classes.IMyComment
				|| myElement is u.CompositeStructure.IMyPort;
			// This check runs before the kind list below, so an element matching both still
			// returns false.
			if (validElement)
			{
				return false;
			}

			var addGroupingFigure =
				   myElement is u.StateMachines.IMyVertex
				|| (myElement is u.Classes.IMyProperty && (myElement as u.Classes.IMyProperty).PropertyKind == u.Classes.PropertyKinds.Attribute)
				|| myElement is u.Classes.IMyClassifier
				|| myElement is u.Classes.IMyPackage
				|| myElement is u.Activity.IMyExecutableNode
				|| myElement is u.Deployments.IMyDeployedArtifact
				|| myElement is u.Activity.IMyControlNode
				|| myElement is u.Interactions.IMyLifeline
				|| myElement is u.CommonBehaviors.IMyTrigger
				|| myElement is u.Interactions.IMyInteractionFragment
				|| myElement is DataModels.MyUml.DiagramInterchange.IMyDiagram;
			// Stereotype names match case-sensitively. Group always turns the figure off, while
			// Grouping does so only when the owner is not a package, so a Grouping class owned by
			// a package still returns true.
			return addGroupingFigure
				&& !(myElement.HasStereotype(Stereotype.Group, StringComparison.Ordinal)
					|| (myElement.HasStereotype(Stereotype.Grouping, StringComparison.Ordinal) && !(myElement.Owner is u.Classes.IMyPackage)));
		}		
	}
}
