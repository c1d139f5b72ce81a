/*
 * Asks for a next diagram, given a query, a diagram guid and a sub-element guid, which are
 * serialized as query, diagramGuid and subElementGuid.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	[DataContract]
	public class NextDiagramCommand
	{
		private ImpactedElementsQuery _query;
		private string _diagramGuid;
		private string _subElementGuid;

		[DataMember(Name = "query")]
		public ImpactedElementsQuery Query
		{
			get { return _query; }
			set { _query = value; }
		}

		[DataMember(Name = "diagramGuid")]
		public string DiagramGuid
		{
			get { return _diagramGuid; }
			set { _diagramGuid = value; }
		}

		/// <summary>
		/// This stays null unless it is set; whether it is used depends on the reader.
		/// </summary>
		[DataMember(Name = "subElementGuid")]
		public string SubElementGuid
		{
			get { return _subElementGuid; }
			set { _subElementGuid = value; }
		}
	}
}
