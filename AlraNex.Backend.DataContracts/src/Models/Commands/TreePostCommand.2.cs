/*
 * Carries a tree key, a branch, and separate queries for elements and for diagrams.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class TreePostCommand
	{
		private string _key;
		private Branch _branch;
		private ImpactedElementsQuery _elementsQuery;
		private ImpactedElementsQuery _diagramsQuery;

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public Branch Branch
		{
			get { return _branch; }
			set { _branch = value; }
		}

		/// <summary>
		/// This query and DiagramsQuery are independent, so one can be set while the other stays
		/// null.
		/// </summary>
		public ImpactedElementsQuery ElementsQuery
		{
			get { return _elementsQuery; }
			set { _elementsQuery = value; }
		}

		public ImpactedElementsQuery DiagramsQuery
		{
			get { return _diagramsQuery; }
			set { _diagramsQuery = value; }
		}		
	}
}
