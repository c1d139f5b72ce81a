/*
 * Describes a review command sent by a client: the action, the session, a path, and target
 * elements chosen by list, all, recursion, branch or query. It also carries the merge target, the
 * two impacted-element queries, and flags for large values and for query-only matching. Apart from
 * the diagram mode, every field starts at its type's default.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class ClientPostCommand
	{
		/// <summary>
		/// The values have no initializers, so MarkAsReviewed is 0 and is what _command holds until
		/// it is set.
		/// </summary>
		public enum CommandType
		{
			MarkAsReviewed,
			MarkAsUnreviewed,
			ToggleReviewed
		}

		private CommandType _command;
		private IAlraNexSession _session;
		private string _path;
		private IEnumerable<string> _elements;
		/// <summary>
		/// This is the only field with an initializer; without it, the enum default of 0 would be
		/// ShowDiagramsOnly.
		/// </summary>
		private ImpactedDiagramsMode _impactedDiagramsMode = ImpactedDiagramsMode.ShowDiagramsWithImpactedElements;
		/// <summary>
		/// Reset, UseAll and UseRecursive all start false, so an unset command changes none of
		/// them.
		/// </summary>
		private bool _reset;
		private bool _useAll;
		private bool _useRecursive;
		private Branch _branch;
		private MergeTarget _mergeTarget;
		private bool _takeQueryMatchingElementsOnly;
		private ImpactedElementsQuery _elementsQuery;
		private ImpactedElementsQuery _diagramsQuery;
		private bool _ignoreLargeValues;

		public CommandType Command
		{
			get { return _command; }
			set { _command = value; }
		}

		public IAlraNexSession Session
		{
			get { return _session; }
			set { _session = value; }
		}

		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		/// <summary>
		/// The setter stores the reference it is given, so a lazy sequence is enumerated only when
		/// it is read later.
		/// </summary>
		public IEnumerable<string> Elements
		{
			get { return _elements; }
			set { _elements = value; }
		}

		public bool Reset
		{
			get { return _reset; }
			set { _reset = value; }
		}

		public bool UseAll
		{
			get { return _useAll; }
			set { _useAll = value; }
		}

		public bool UseRecursive
		{
			get { return _useRecursive; }
			set { _useRecursive = value; }
		}

		public Branch Branch
		{
			get { return _branch; }
			set { _branch = value; }
		}

		public MergeTarget MergeTarget
		{
			get { return _mergeTarget; }
			set { _mergeTarget = value; }
		}

		public bool TakeQueryMatchingElementsOnly
		{
			get { return _takeQueryMatchingElementsOnly; }
			set { _takeQueryMatchingElementsOnly = value; }
		}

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

		public bool IgnoreLargeValues
		{
			get { return _ignoreLargeValues; }
			set { _ignoreLargeValues = value; }
		}

		public ImpactedDiagramsMode ImpactedDiagramsMode
		{
			get { return _impactedDiagramsMode; }
			set { _impactedDiagramsMode = value; }
		}
	}	
}
