using System;
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.ModelViews
{
	/// <summary>
	///     Represents a node in the tree structure of the model view
	/// </summary>
	public sealed class TreeNode
	{
		private readonly HashSet<TreeNode> children;
		private readonly IModelView modelView;
		private IIntermediateObject? newObject;
		private HashSet<IntermediateReference>? newReferences;
		private IObject? correspondingObject;
		private bool hasModifications;
		private TreeNode? parent;

		public TreeNode(IModelView view)
		{
			modelView = view;
			children = new HashSet<TreeNode>();
		}

		public TreeNode(IModelView view, IObject entry)
		{
			modelView = view;
			children = new HashSet<TreeNode>();
			CorrespondingObject = entry;
		}

		public IObject? CorrespondingObject
		{
			get => correspondingObject;
			private set => correspondingObject = value;
		}

		public IIntermediateObject? NewObject
		{
			get => newObject;
			// The setter takes a snapshot first, so references are copied from the committed entry
			// before the object is replaced.
			set
			{
				MakeCopyOfCorrespondingData();
				newObject = value;
				HasModifications = true;
			}
		}

		/// <summary>
		///     The node was edited and is not in online sync with the model (anymore)
		///     this is automatically invoked if for example a reference is removed or a tagged value changed
		///     it is not allowed to be set to false externally - use <see cref="MarkAsCommitted" /> for that
		/// </summary>
		public bool HasModifications
		{
			get => hasModifications;
			private set
			{
				// Version is bumped on every assignment, even when the flag does not change, so
				// any edit or commit moves the view version.
				modelView.Version++;
				// The parent is notified only when the flag becomes set; each ancestor then does the
				// same, so the modification climbs the tree once and stops at nodes already
				// modified.
				if (value && !hasModifications)
					parent?.NotifyChildHasModifications();
				hasModifications = value;
			}
		}

		/// <summary>
		///     All the child nodes
		/// </summary>
		public IEnumerable<TreeNode> Children => children;

		/// <summary>
		///     Who is my parent
		/// </summary>
		public TreeNode? Parent
		{
			get => parent;
			private set => parent = value;
		}

		/// <summary>
		///     Most current version of this object
		///     returns the corresponding object if not modified by intent
		/// </summary>
		public IIntermediateObject? CurrentObject => NewObject ?? (CorrespondingObject as ModelEntry)?.Object;

		/// <summary>
		///     Most current references of this object
		///     returns the corresponding references if not modified by intent
		/// </summary>
		public IEnumerable<IntermediateReference> CurrentReferences =>
			(IEnumerable<IntermediateReference>)newReferences ?? (CorrespondingObject as ModelEntry)?.References ?? [];

		/// <summary>
		///     Removes a reference from the node
		/// </summary>
		/// <param name="reference">What reference to remove</param>
		public void RemoveReference(IntermediateReference reference)
		{
			// Guarantees newReferences is populated before it is dereferenced, since the copy is
			// made on first edit.
			MakeCopyOfCorrespondingData();
			if (newReferences!.Remove(reference)) HasModifications = true;
		}

		/// <summary>
		///     Adds a reference to the node
		/// </summary>
		/// <param name="reference">What reference to add</param>
		public void AddReference(IntermediateReference reference)
		{
			MakeCopyOfCorrespondingData();
			if (newReferences!.Add(reference)) HasModifications = true;
		}

		/// <summary>
		///     Remove a child node from the current node
		/// </summary>
		/// <param name="child">The child to remove</param>
		public void RemoveChild(TreeNode child)
		{
			// Changing the child set marks this node, and through it every ancestor, as modified;
			// an absent child changes nothing.
			if (children.Remove(child)) HasModifications = true;
		}

		/// <summary>
		///     Add a child node to the current
		/// </summary>
		/// <param name="child">The child to add</param>
		public void AddChild(TreeNode child)
		{
			if (children.Add(child)) HasModifications = true;
		}

		/// <summary>
		///     Add a child node to the current no dirty flag
		/// </summary>
		/// <param name="child">The child to add</param>
		public void AddChildNoModify(TreeNode child)
		{
			// Used when building the tree from the model, so loading does not count as an edit.
			children.Add(child);
		}

		/// <summary>
		///     Updates the parent of the node
		/// </summary>
		public void SetParent(TreeNode parent)
		{
			// Reassigning the same parent is not an edit; a new parent marks this node modified,
			// not the new parent itself.
			if (!ReferenceEquals(parent, Parent))
			{
				Parent = parent;
				NotifyChildHasModifications();
			}
		}

		/// <summary>
		///     does nothing but setting the parent
		/// </summary>
		public void SetParentNoModify(TreeNode parent)
		{
			Parent = parent;
		}

		/// <summary>
		///     marks this node that some of its decendents have been edited and are not in online sync with the model (anymore)
		///     this is automatically invoked if for example a reference is removed or a tagged value changed
		/// </summary>
		private void NotifyChildHasModifications()
		{
			HasModifications = true;
		}

		/// <summary>
		///     marks this node as committed
		/// </summary>
		/// <param name="correspondingObject">the corresponding committed object</param>
		public void MarkAsCommitted(IObject correspondingObject)
		{
			CorrespondingObject = correspondingObject;
			HasModifications = false;
			newReferences = null;
			newObject = null;
		}

		private void MakeCopyOfCorrespondingData()
		{
			// The snapshot is taken only once per edit cycle, keyed on newObject; later edits work
			// on the same copy.
			if (newObject == null)
			{
				newObject = CurrentObject;
				newReferences = new HashSet<IntermediateReference>(CurrentReferences);
			}
		}
	}
}
