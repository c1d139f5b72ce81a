/*
 * Keeps an editable in-memory tree of one model revision, read from an intermediate repository of
 * immutable entries, and answers object and reference queries against that tree. SwitchToRevision
 * loads a CommitEntry or ModelEntry into TreeNodes. It indexes each node by Identifier in _lut and
 * each reference by target in _reverseLookup, and the edit methods change nodes and both indexes
 * together. Ownership lives in the tree's parent links and is reported as the "~Owning" reference
 * group. RescueNewObjects turns modified subtrees back into new ModelEntry and CommitEntry
 * objects, children before parents, and Save, CurrentRevision and GetOid call it before they read
 * ObjectIds. The CopyTo, SyncTo and copy methods move subtrees within this view or into another
 * StaticView and rewire their references.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.Exceptions;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using TreeNode = MelteBex.WeltaTro.ModelViews.TreeNode;

namespace MelteBex.WeltaTro.ModelViews
{
  /// <summary>
  /// Serves as both an editable view and a reader; the repository and write adapter stay fixed for
  /// the instance's lifetime, while SwitchToRevision can replace the loaded revision.
  /// </summary>
  public class StaticView : IModelView, IModelReader
  {
    private static readonly ILogger logger = LogManager.CreateLogger<StaticView>();

    private readonly IIntermediateRepository _intermediateRepository;
    /// <summary>
    /// Used by the parameterless and SaveOptions-only Save overloads; the other overloads take
    /// their own adapter.
    /// </summary>
    private readonly IWriteAdapter _writeAdapter;

    /// <summary>
    /// Incremented by each SwitchToRevision call, including the one in the constructor, so a new
    /// view reports 1 unless the setter changed it first.
    /// </summary>
    private long _version;
    public ObjectId CurrentRevision
    {
      get
      {
        // Reading this property first writes pending edits to the repository as new entries, so
        // the returned ObjectId names a revision that includes them.
        RescueNewObjects();
        return _currentRoot.CorrespondingObject.ObjectId;
      }
    }

    public long Version
    {
      get => _version;
      set => _version = value;
    }

    /// <summary>
    /// Identifier of the top model element of the loaded revision. Elements directly under it are
    /// reported without an owner, and AddReference and CopyTo use it when no target or owner is
    /// given.
    /// </summary>
    private Identifier _containedEntity;
    /// <summary>
    /// For revisions loaded through SwitchToRevision, this is an object-less commit node whose
    /// single child is the top model node.
    /// </summary>
    private TreeNode _currentRoot;
    /// <summary>
    /// Holder for objects added under an identifier not yet in the tree. It is created on its own
    /// rather than loaded under _currentRoot, so its nodes stay here until a "~Owning" reference
    /// moves them.
    /// </summary>
    private TreeNode _danglingRootNode;
    /// <summary>
    /// Holds one node per Identifier; every query and edit starts here, so an element missing from
    /// this map is treated as absent.
    /// </summary>
    private readonly Dictionary<Identifier, TreeNode> _lut = new();
    /// <summary>
    /// Holds references keyed by target and backs GetInReferences. It also holds "~Owning" entries,
    /// which GetOutReferences derives from parent links instead, so ownership edits must update
    /// both.
    /// </summary>
    private readonly Lookup _reverseLookup = new();

    public StaticView(IIntermediateRepository repository, IWriteAdapter writeAdapter, ObjectId currentRevision)
    {
      _intermediateRepository = repository;
      _writeAdapter = writeAdapter;
      // Loads the revision at once, so the view can be queried right after construction.
      SwitchToRevision(currentRevision);
    }

    /// <summary>
    /// Returns the top element's identifier when rev is a ModelEntry, or a CommitEntry whose object
    /// is a ModelEntry; any other case yields null.
    /// </summary>
    private Identifier LoadContainedEntity(ObjectId rev)
    {
      var model = _intermediateRepository.GetObject(rev);
      if (model is ModelEntry modelEntry)
      {
        return modelEntry.Object.Identifier;
      }

      if (model is CommitEntry commitEntry)
      {
        if (_intermediateRepository.GetObject(commitEntry.Object) is ModelEntry modelObject)
        {
          return modelObject.Object.Identifier;
        }
      }

      return null;
    }

    private TreeNode LoadModel(ObjectId rev, TreeNode parent = null)
    {
      // Builds the subtree for rev below parent, recursively. A CommitEntry becomes an object-less
      // node whose child is its model; a ModelEntry becomes a node registered in both indexes,
      // with one child per entry in Objects. A missing object throws MalformedModelException
      // naming the parent's identifier.
      if (_intermediateRepository.GetObject(rev) is not IObject revObject)
        throw new MalformedModelException(string.Format("Failed to read a model element below {0}", parent?.CurrentObject?.Identifier));

      var commitEntry = revObject as CommitEntry;

      var modelEntry = revObject as ModelEntry;
      TreeNode node = new TreeNode(this, revObject);
      if (parent is not null)
      {
        node.SetParentNoModify(parent);
        parent.AddChildNoModify(node);
      }

      if (commitEntry is not null)
      {
        LoadModel(commitEntry.Object, node);
      }

      if (modelEntry is not null)
      {
        // For an Identifier already in _lut, the error is logged and the first node is returned;
        // this entry's references and children are not loaded.
        if (_lut.ContainsKey(modelEntry.Object.Identifier))
        {
          logger.LogError("A root model element is used more than once: {id}", modelEntry.Object.Identifier);
          return _lut[modelEntry.Object.Identifier];
        }

        _lut[modelEntry.Object.Identifier] = node;
        // Stored references are indexed as they are read; the parent link was already set above.
        AddReferencesToLookup(_reverseLookup, modelEntry);

        for (int i = 0; i < modelEntry.Objects.Length; i++)
        {
          var child = modelEntry.Objects[i];
          LoadModel(child, node);
        }
      }

      return node;
    }

    private static void AddReferencesToLookup(Lookup lookup, ModelEntry modelEntry)
    {
      if (modelEntry is null)
        return;

      // The stored owner reference ("owner") is indexed under the view's own ownership group.
      var owner = modelEntry.OwnerReference;
      // The stored owner reference is rebuilt with the group "~Owning", keeping its source and
      // target, so GetOwned and GetInReferences(id, "~Owning") find loaded children.
      lookup.Add(owner == null ? null : new IntermediateReference(owner.Source, owner.Target, "~Owning"));
      foreach (var rootRef in modelEntry.References)
      {
        lookup.Add(rootRef);
      }
    }

    private TreeNode LookupNode(Identifier identifier)
    {
      // A null identifier is replaced by one cast from an empty string, because
      // Dictionary.TryGetValue throws on a null key.
      if (!_lut.TryGetValue(identifier ?? (Identifier)"", out TreeNode node)) return null;
      return node;
    }

    public IIntermediateObject GetObject(Identifier identifier)
    {
      var node = LookupNode(identifier);
      if (node is null) return null;
      return node.CurrentObject;
    }

    public IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
    {
      var node = LookupNode(identifier);
      if (node is null) yield break;
      if (node.CurrentObject is not null)
      {
        yield return node.CurrentObject;
      }

      var refs = GetOutReferences(identifier);
      foreach (var item in refs)
      {
        yield return item;
      }
    }

    public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
    {
      var node = LookupNode(identifier);
      if (node is null) yield break;

      var refs = node.CurrentReferences;
      foreach (var item in refs)
      {
        yield return item;
      }

      // After the stored references, an owning reference to the parent is synthesized unless the
      // parent is the dangling holder or the contained entity. For example, an element directly
      // below the top model element yields no "~Owning" reference at all.
      var parentObject = node.Parent?.CurrentObject;
      if (parentObject is not null && node.Parent != _danglingRootNode && parentObject.Identifier != _containedEntity)
      {
        yield return new IntermediateReference(identifier, parentObject.Identifier, "~Owning");
      }
    }

    public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
    {
      foreach (var item in GetOutReferences(identifier))
      {
        if (item.GroupName == groupName)
          yield return item;
      }
    }

    public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
    {
      // Reads only _reverseLookup, so the result holds owning entries written at load, by
      // AddRootElement or by AddReference, not the ones GetOutReferences derives.
      return _reverseLookup.Get(identifier ?? (Identifier)"");
    }

    public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
    {
      return from iref in GetInReferences(identifier) where iref.GroupName == groupName select iref;
    }

    public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
    {
      // ReadOptions is not consulted; both overloads return the same roots.
      return GetRootIdentifiers();
    }

    public IEnumerable<Identifier> GetRootIdentifiers()
    {
      return from iobj in CollectRootObjects() select iobj.Identifier;
    }

    public IEnumerable<IIntermediateObject> GetRootObjects()
    {
      return CollectRootObjects();
    }

    private IEnumerable<IIntermediateObject> CollectRootObjects()
    {
      var root = _currentRoot;
      // Steps past an object-less commit node to its single child, the top model node, and returns
      // the objects of that node's children; Single throws unless exactly one child exists.
      if (_currentRoot.CurrentObject is null)
      {
        root = _currentRoot.Children.Single();
      }

      return from node in root.Children select node.CurrentObject;
    }

    public void AdviseObjectChange(Identifier identifier)
    {
      _intermediateRepository.AdviseObjectChange(identifier);
    }

    public MelteBex.WeltaTro.Contracts.ErrorHandling.ModelErrors GetModelErrors()
    {
      // Errors are requested for the nearest persisted commit found by GetRootCommit, not for the
      // unsaved in-memory state.
      return _intermediateRepository.GetModelErrors(GetRootCommit().ObjectId);
    }

    public IEnumerable<Identifier> GetOwned(Identifier ownerId)
    {
      // Finds owned elements through the "~Owning" entries in _reverseLookup, keyed by the owner.
      return from iref in GetInReferences(ownerId, "~Owning") select iref.Source;
    }

    public Identifier GetOwner(Identifier child)
    {
      var node = LookupNode(child);
      Identifier owner = node?.Parent?.CurrentObject?.Identifier;
      // Null results when the element is unknown, when it has no parent object, or when its parent
      // is the contained entity or the dangling holder.
      if (owner != _containedEntity && owner != DefaultContainedEntityId)
        return owner;

      return null;
    }

    public ICollection<IModelView> Profiles { get; set; }

    public ModelMetadata Metadata => GetRootEntry()?.Metadata;

    public void SwitchToRevision(ObjectId modelRevision)
    {
      // Both indexes are cleared before loading, so nothing from the previous revision stays
      // reachable.
      _reverseLookup.Clear();
      _lut.Clear();

      var rev = _intermediateRepository.GetObject(modelRevision);
      var revCommit = rev as CommitEntry;
      var revRoot = rev as ModelEntry;
      // A bare ModelEntry is wrapped in a commit, so the tree always starts with an object-less
      // commit node, which CollectRootObjects, GetRootEntry and RescueNewObjects depend on.
      if (revCommit is null && revRoot is not null)
      {
        ModelEntry rootEntry;
        // The entry serves as the top element itself when its object has no meta keys or no
        // properties. Otherwise a synthetic top element is created, and the given revision becomes
        // its only child.
        if (revRoot.Object is not null && (!revRoot.Object.MetaInfo.Keys.Any() || !revRoot.Object.PropertyBag.Any()))
        {
          rootEntry = revRoot;
        }
        else
        {
          string id = GuidGenerator.GetGuid("core:LL.WeltaTro.ModelView.LegacyFix", "MD.Part");

          IIntermediateObject fix = new IntermediateObject(new MetaInfo(), (Identifier)id);
          fix = fix.AddOrUpdateProperty("A.MD.Part.Property1", "Root model for ", "");

          rootEntry = new ModelEntry(fix, new ObjectId[] { modelRevision }, new List<IntermediateReference>());
        }

        // The wrapping commit has empty metadata and no ancestors; both new entries are stored so
        // LoadModel can read them back by ObjectId.
        var commitEntry = new CommitEntry(rootEntry.ObjectId, ModelMetadata.Empty);
        _intermediateRepository.AddObject(rootEntry);
        _intermediateRepository.AddObject(commitEntry);
        modelRevision = commitEntry.ObjectId;
      }

      _currentRoot = LoadModel(modelRevision);

      // A new holder node is made for each loaded revision, with the process-wide
      // DefaultContainedEntityId as its object.
      IIntermediateObject danglingRoot = new IntermediateObject(new MetaInfo(), DefaultContainedEntityId);
      danglingRoot = danglingRoot.AddOrUpdateProperty("A.MD.Part.Property1", "Root model for ", "");
      _danglingRootNode = new TreeNode(this) { NewObject = danglingRoot };
      _containedEntity = LoadContainedEntity(modelRevision);
      Profiles = new List<IModelView>();
      // The increment lets callers detect that the loaded revision was replaced.
      _version = Version + 1;
    }

    public void AddObject(IIntermediateObject intermediateObject)
    {
      // Replaces the stored object of a known element, or adds a new identifier under the dangling
      // holder; nothing reaches the repository until RescueNewObjects runs.
      UpdateInMemory(intermediateObject);
    }

    /// <summary>
    /// Changes an object without registering the change for persistence
    /// </summary>
    private void UpdateInMemory(IIntermediateObject intermediateObject)
    {
      var identifier = intermediateObject.Identifier;
      var node = LookupNode(identifier);
      if (node is null)
      {
        AddRootElement(intermediateObject);
      }
      else
      {
        node.NewObject = intermediateObject;
      }
    }

    private void AddRootElement(IIntermediateObject intermediateObject)
    {
      var node = new TreeNode(this) { NewObject = intermediateObject };
      node.SetParent(_danglingRootNode);
      _danglingRootNode.AddChild(node);
      // The "~Owning" entry pointing to DefaultContainedEntityId lets
      // GetOwned(DefaultContainedEntityId) list additions that have not been given an owner yet.
      _reverseLookup.Add(new IntermediateReference(intermediateObject.Identifier, DefaultContainedEntityId, "~Owning"));
      _lut[intermediateObject.Identifier] = node;
    }

    public void AddReference(Identifier source, string groupName, Identifier target)
    {
      // A null or empty target means the contained entity, so SetOwner(child, null) puts the child
      // directly under the top element.
      if (target is null || target == Identifier.Empty)
        target = _containedEntity;

      var iref = new IntermediateReference(source, target, groupName);

      // For references that report SingleTarget, an existing link to the same target only prunes
      // the group's other targets. A non-owning group is emptied before the add, and "~Owning"
      // moves the node.
      if ((iref.Constraints & ReferenceConstraints.SingleTarget) != 0)
      {
        var existingReferences = GetOutReferences(source, groupName);
        if (existingReferences.Any(iref => iref.Target == target))
        {
          // No need to register the same reference again
          IEnumerable<IntermediateReference> itemsToDelete = existingReferences.Where(iref => iref.Target != target);
          foreach (IntermediateReference delItem in itemsToDelete)
          {
            DeleteReference(delItem.Source, delItem.GroupName, delItem.Target);
          }
          return;
        }
        else if (iref.GroupName != "~Owning")
        {
          DeleteReferences(iref.Source, iref.GroupName);
        }
        else
        {
          // When dealing with the Owning relation-group, changing the owner is equals to removing
          // the node from the old parent and adding it to the new one

          // Remove from lookups
          foreach (var oldRef in existingReferences)
          {
            // Old owning entries leave _reverseLookup before the move. For an element under the
            // contained entity or the holder, GetOutReferences derives none, so none are removed.
            _reverseLookup.RemoveSingle(oldRef);
          }

          // An unknown source returns quietly; an unknown new owner throws before any parent link
          // changes.
          var sourceNode = LookupNode(source);
          if (sourceNode is null)
            return;

          var oldParent = sourceNode.Parent;
          var targetNode = LookupNode(iref.Target);
          if (targetNode is null)
            throw new ArgumentException($"Trying to set a new owner ({iref.Target}) that is not part of this hierarchy", nameof(iref.Target));

          // Parent links change on both nodes, so GetOwner, GetOutReferences and RescueNewObjects
          // see the new owner.
          sourceNode.SetParent(targetNode);
          if (oldParent is not null)
            oldParent.RemoveChild(sourceNode);
          targetNode.AddChild(sourceNode);
          _reverseLookup.Add(iref);
          return;
        }
      }

      // Other groups accumulate. The reference is indexed by target even when its source is
      // unknown, so an in-reference can exist before its source node does.
      _reverseLookup.Add(iref);
      var node = LookupNode(iref.Source);
      if (node is null)
      {
        logger.LogDebug("Found orphaned reference {ref}. This is expected when finding the first reference of a recursion", source, iref.Target, groupName);
        return;
      }

      node.AddReference(iref);
    }

    private string[] GetRecursionIds(ObjectId rootObject, int maxItems = 100)
    {
      // Take stops the lazy walk after maxItems lines, so ToString on a large model reads only the
      // first entries from the repository.
      return EnumerateRecursionIds(rootObject, 0).Take(maxItems).ToArray();
    }

    private IEnumerable<string> EnumerateRecursionIds(ObjectId rootObject, int indentLevel = 0)
    {
      var rootObj = _intermediateRepository.GetObject(rootObject);
      var model = rootObj as ModelEntry;
      var commit = rootObj as CommitEntry;
      // Each line is indented two spaces per level and padded with 2 × (10 − level) spaces, never
      // fewer than zero. For example, level 3 gets 6 leading spaces and 14 padding spaces. The
      // line shows the element identifier for a ModelEntry, otherwise the ObjectId, and then the
      // ObjectId.
      string indent = string.Join("", System.Linq.Enumerable.Repeat("  ", indentLevel));
      string moreIndent = string.Join("", System.Linq.Enumerable.Repeat("  ", Math.Max(0, 10 - indentLevel)));
      yield return string.Format("{0}{1}{2} Object Id ({3})",
        indent,
        model is not null ? model.Object.Identifier.ToInvariantString() : rootObj.ObjectId.ToInvariantString(),
        moreIndent,
        rootObj.ObjectId);

      if (commit is not null)
      {
        foreach (var item in EnumerateRecursionIds(commit.Object, indentLevel + 1))
        {
          yield return item;
        }
      }
      else
      if (model is not null)
      {
        foreach (var child in model.Objects)
        {
          foreach (var item in EnumerateRecursionIds(child, indentLevel + 1))
          {
            yield return item;
          }
        }
      }
    }

    public HashSet<Identifier> DeleteObject(Identifier identifier)
    {
      // Returns every identifier removed, including cascaded ones; an unknown identifier yields an
      // empty set.
      var deleted = new HashSet<Identifier>();
      DeleteObjectInternal(identifier, deleted);
      return deleted;
    }

    private void DeleteObjectInternal(Identifier identifier, HashSet<Identifier> deleted, HashSet<Identifier> justReferenced = null)
    {
      var node = LookupNode(identifier);
      // The identifier is recorded before any recursion, so cycles in the cascade end at this
      // check.
      if (node is null || deleted.Contains(identifier))
        return;

      deleted.Add(identifier);

      // Recursively delete all elements that would get an orphan element, to avoid duplication
      // 1. Elements owned by this element
      // 2. Connectors attached to this element
      // 3. GetElementByID/Relationships referenced by this element
      var owned = GetInReferences(identifier);
      // The cascade covers sources of in-references flagged IsChildOfSource and targets of
      // out-references flagged IsParentOfTarget. ToList fixes the set before the deletions change
      // the indexes.
      var owner = owned.Where(iref => (iref.Constraints & ReferenceConstraints.IsChildOfSource) != 0)
        .Select(iref => iref.Source)
        .Concat(GetOutReferences(identifier)
          .Where(iref => (iref.Constraints & ReferenceConstraints.IsParentOfTarget) != 0)
          .Select(iref => iref.Target)).ToList();

      foreach (var item in owner)
      {
        if (!deleted.Contains(item) && (justReferenced is null || !justReferenced.Contains(item)))
          DeleteObjectInternal(item, deleted);
      }

      var toCleanUp = GetInReferences(identifier);
      // Non-owning in-references are removed from their sources. "~Owning" ones are skipped,
      // because DeleteReference would treat each one as deleting its source element.
      foreach (var referenceToDelete in toCleanUp.Where(iref => iref.GroupName != "~Owning").ToList())
      {
        DeleteReference(referenceToDelete.Source, referenceToDelete.GroupName, referenceToDelete.Target);
      }

      // Clears what _reverseLookup holds under this identifier, that is, the in-references
      // GetInReferences would return.
      _reverseLookup.Remove(identifier);

      // The node is looked up again because the cascade may already have detached and unregistered
      // it.
      node = LookupNode(identifier);
      if (node is not null)
      {
        node.Parent.RemoveChild(node);
        node.SetParent(null);
        _lut.Remove(identifier);
      }
    }

    public void DeleteReference(Identifier source, string groupName, Identifier target)
    {
      var sourceNode = LookupNode(source);
      if (sourceNode is null)
        return;

      // Removing an element's "~Owning" reference deletes the element and its cascade; an unknown
      // source is a no-op.
      if (groupName == "~Owning")
      {
        DeleteObject(source);
        return;
      }

      // An equal reference built from the three parts is removed from the node, and one matching
      // entry is removed from the index.
      var iref = new IntermediateReference(source, target, groupName);

      sourceNode.RemoveReference(iref);
      _reverseLookup.RemoveSingle(iref);
    }

    public void DeleteReferences(Identifier source, string groupName)
    {
      var sourceNode = LookupNode(source);
      if (sourceNode is null)
        return;

      if (groupName == "~Owning")
      {
        DeleteObject(source);
        return;
      }

      // ToList snapshots the group, because removing references changes CurrentReferences during
      // iteration.
      foreach (var reference in sourceNode.CurrentReferences.Where(iref => iref.GroupName == groupName).ToList())
      {
        _reverseLookup.RemoveSingle(reference);
        sourceNode.RemoveReference(reference);
      }
    }

    public void SetOwner(Identifier child, Identifier owner)
    {
      // Ownership edits go through AddReference, where the "~Owning" group re-parents nodes.
      AddReference(child, "~Owning", owner);
    }

    public IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
    {
      // Creation is delegated to the repository; the object is not part of this view until
      // AddObject is called.
      return _intermediateRepository.CreateNewObject(metaInfo, identifier);
    }

    /// <summary>
    /// Random per process and shared by all views. It serves as the dangling holder's identifier
    /// and as the owner target for additions without an owner, and GetOwner treats it like the
    /// contained entity.
    /// </summary>
    private static readonly Identifier DefaultContainedEntityId = (Identifier)Guid.NewGuid().ToString();
    public void Save(IWriteAdapter writeAdapter, SaveOptions options)
    {
      // Pending edits become repository entries first, so the current root has a fresh ObjectId to
      // save.
      RescueNewObjects();

      var rootCommit = GetRootCommit();
      var rootEntry = GetRootEntry();
      var newRevision = _currentRoot.CorrespondingObject.ObjectId;
      _containedEntity = LoadContainedEntity(newRevision);
      // The repository saves the span from the nearest persisted commit up to the new revision.
      var savedReferences = _intermediateRepository.Save(rootCommit.ObjectId, newRevision, writeAdapter, options);
      // For reported objects whose meta tag is "pending", the tag becomes "committed". Because
      // that changes their entries and their ancestors' ObjectIds, the tree is rescued again and
      // the root entry is read again.
      if (savedReferences.Count > 0)
      {
        foreach (var identifier in savedReferences)
        {
          var target = GetObject(identifier);
          if (target is null)
            continue;

          string metaKey = "core:WeltaTro.Contracts.RootCommit";
          if (target.MetaInfo.GetInfoTag(metaKey) == "pending")
          {
            // This will change the ObjectId of the parent so this has to be propagated up the tree until a save takes place
            target = target.WithMetaTag(metaKey, "committed");
            UpdateInMemory(target);
          }
        }

        RescueNewObjects();
        rootEntry = GetRootEntry();
      }

      // A copy of the root commit with persisted metadata is stored and becomes the root node's
      // object, so a later GetRootCommit stops here.
      var metadata = new ModelMetadata(rootEntry.Metadata.Name, rootEntry.Metadata.Source, true);
      IObject newRootEntry = rootEntry.WithMetadata(metadata);
      _intermediateRepository.AddObject(newRootEntry);
      _currentRoot.MarkAsCommitted(newRootEntry);
    }

    private CommitEntry GetRootCommit()
    {
      // Follows the first ancestor while metadata is not persisted, and returns the last commit
      // reached. The walk stops at a commit without ancestors or at a non-commit ancestor, which
      // is logged.
      var rootEntry = GetRootEntry();
      var current = rootEntry;
      while (!current.Metadata.IsPersisted)
      {
        if (current.Ancestors.Length == 0)
          break;

        if (_intermediateRepository.GetObject(current.Ancestors[0]) is not CommitEntry newCurrent)
        {
          logger.LogWarning("current.Ancestors[0] points to an object that is not of type CommitEntry");
          break;
        }

        current = newCurrent;
      }

      return current;
    }

    private CommitEntry GetRootEntry()
    {
      var oid = _currentRoot.CorrespondingObject.ObjectId;
      // When the root node's object is not a CommitEntry, this returns an unstored commit over the
      // repository's EmptyModel with empty metadata.
      var rootEntry = _intermediateRepository.GetObject(oid) as CommitEntry;
      if (rootEntry is null)
      {
        rootEntry = new CommitEntry(_intermediateRepository.EmptyModel, ModelMetadata.Empty);
      }

      return rootEntry;
    }

    public void Save()
    {
      Save(_writeAdapter, SaveOptions.Default);
    }

    public void Save(SaveOptions saveOptions)
    {
      Save(_writeAdapter, saveOptions);
    }

    public void Save(IWriteAdapter writeAdapter)
    {
      Save(writeAdapter, SaveOptions.Default);
    }

    public override string ToString()
    {
      // Returns an indented dump of at most 100 entries below the current root's ObjectId.
      return string.Join(Environment.NewLine, GetRecursionIds(_currentRoot.CorrespondingObject.ObjectId, 100));
    }

    public IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
    {
      var resultMap = new Dictionary<Identifier, Identifier>();

      // An unknown target yields an empty map, and nothing is copied.
      if (!_lut.ContainsKey(targetIdentifier))
        return resultMap;

      for (int i = 0; i < identifiers.Length; i++)
      {
        var id = identifiers[i];
        // Each listed element is copied with its owned subtree under the target, and the map
        // records original-to-copy identifiers, children first.
        DeepCopyObject(id, targetIdentifier, resultMap, nameby: "[KeepSame]");
      }

      foreach (var kvp in resultMap)
      {
        foreach (var reference in GetOutReferences(kvp.Key))
        {
          if (reference.GroupName == "~Owning")
            continue;

          // References are rebuilt on the copies: targets inside the copied set point to their
          // copy, and other targets are kept. For example, copying A, which owns B and refers to B
          // and C, gives A'→B' and A'→C.
          if (resultMap.ContainsKey(reference.Target))
            AddReference(kvp.Value, reference.GroupName, resultMap[reference.Target]);
          else
            AddReference(kvp.Value, reference.GroupName, reference.Target);
        }
      }

      return resultMap;
    }

    public IDictionary<Identifier, Identifier> ReplaceObjectsBySaltedCopies(string salt, Identifier targetIdentifier, params Identifier[] identifiers)
    {
      // Copies as CopyObjects does, with identifiers derived from salt, then moves every user of
      // the originals to the copies and deletes the originals.
      var resultMap = new Dictionary<Identifier, Identifier>();

      if (!_lut.ContainsKey(targetIdentifier))
        return resultMap;

      for (int i = 0; i < identifiers.Length; i++)
      {
        var id = identifiers[i];
        DeepCopyObject(id, targetIdentifier, resultMap, nameby: salt);
      }

      foreach (var kvp in resultMap)
      {
        foreach (var reference in GetOutReferences(kvp.Key))
        {
          if (reference.GroupName == "~Owning")
            continue;

          if (resultMap.ContainsKey(reference.Target))
            AddReference(kvp.Value, reference.GroupName, resultMap[reference.Target]);
          else
            AddReference(kvp.Value, reference.GroupName, reference.Target);
        }
      }

      foreach (var kvp in resultMap)
      {
        // For each "~Tag" in-reference, the source object, or its copy, has each tag whose value
        // is the old identifier rewritten to the new one, and is stored again through AddObject.
        foreach (var reference in GetInReferences(kvp.Key).Where(iref => iref.GroupName.StartsWith("~Tag")).ToList())
        {
          var oldObj = GetObject(reference.Source);
          var newId = (resultMap.TryGetValue(reference.Source, out Identifier newSource) ? newSource : reference.Source);
          var newObj = GetObject(newId);
          foreach (var tag in newObj.Tags.Where(tag => (Identifier)tag.Value == kvp.Key))
          {
            newObj = newObj.AddOrUpdateTag(tag.Name, (string)kvp.Value);
          }
          AddObject(newObj);
        }

        // References from sources outside the copied set move from the original to its copy;
        // sources inside the set were already wired by the loop above.
        foreach (var reference in GetInReferences(kvp.Key).Where(iref => !resultMap.Keys.Contains(iref.Source)).ToList())
        {
          DeleteReference(reference.Source, reference.GroupName, kvp.Key);
          AddReference(reference.Source, reference.GroupName, kvp.Value);
        }
      }

      foreach (var kvp in resultMap)
      {
        // Originals are deleted only after nothing outside still refers to them; the returned sets
        // are not kept.
        HashSet<Identifier> deleted = DeleteObject(kvp.Key);
      }

      return resultMap;
    }

    private void DeepCopyObject(Identifier id, Identifier newOwner, IDictionary<Identifier, Identifier> resultMap, string nameby)
    {
      // Unknown identifiers are skipped. The copy is added, its owned elements are copied beneath
      // it, and only then is it attached to newOwner and recorded, so the map fills children
      // first.
      IIntermediateObject source = GetObject(id);
      if (source is null)
        return;

      var newObjGuid = id.Id;
      // The candidate identifier is derived again from itself until no element uses it.
      do
      {
        newObjGuid = GuidGenerator.GetGuid(newObjGuid, nameby);
      }
      while (GetObject((Identifier)newObjGuid) is not null);

      var tags = new List<IIntermediateTag>();
      // Extended tags receive a Guid derived from their own Guid and the new identifier; other
      // tags are reused as they are.
      foreach (var tag in source.Tags)
      {
        if (tag is IntermediateTagExt tagExt)
        {
          tags.Add(IntermediateTagExt.Create(tagExt.Name, tagExt.Value, GuidGenerator.GetGuid(tagExt.Guid, newObjGuid), tagExt.BaseClass, tagExt.Notes));
        }
        else
        {
          tags.Add(tag);
        }
      }

      var newObj = new IntermediateObject(source.MetaInfo, (Identifier)newObjGuid, source.PropertyBag.ToArray(), tags);
      AddObject(newObj);

      // GetOwned reads _reverseLookup, so only children with an owning entry there are copied.
      foreach (var item in GetOwned(id))
      {
        DeepCopyObject(item, newObj.Identifier, resultMap, nameby);
      }

      AddReference(newObj.Identifier, "~Owning", newOwner);

      resultMap.Add(id, newObj.Identifier);
    }

    public ObjectId GetOid(Identifier identifier)
    {
      var node = LookupNode(identifier);
      // Unknown elements give ObjectId.Empty; otherwise the tree is rescued first, so the ObjectId
      // reflects in-memory edits.
      if (node is null)
        return ObjectId.Empty;

      RescueNewObjects();
      return node.CorrespondingObject.ObjectId;
    }

    /// <summary>
    /// Copies model elements efficiently from this model to the target
    /// </summary>
    public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
    {
      return CopyTo(targetView, identifiers, new List<Identifier>(), targetOwner, false);
    }

    /// <summary>
    /// Transform the in-memory model into a model suitable for Save()
    /// </summary>
    private void RescueNewObjects()
    {
      RescueNewObjects(_currentRoot);
    }
    private void RescueNewObjects(TreeNode current)
    {
      if (current is null)
        return;

      // Unmodified subtrees are skipped and keep their existing ObjectIds.
      if (!current.HasModifications)
        return;

      IObject newCorrespondingObject;

      // Have to traverse the tree from leaf to root to make sure children still have a valid parent while returning from child to parent
      foreach (var node in current.Children)
      {
        RescueNewObjects(node);
      }

      if (current.CurrentObject is not null)
      {
        // Child ObjectIds and references are sorted, so the entry does not depend on the order in
        // which edits were made.
        var childObjectIds = current.Children.Select(node => node.CorrespondingObject.ObjectId).OrderBy(oid => oid).ToArray();

        // The parent link is stored on the entry as an owning reference, which
        // AddReferencesToLookup reads back on the next load.
        IntermediateReference parentingRef = null;
        var parentIdentifier = current.Parent?.CurrentObject?.Identifier;
        if (parentIdentifier is not null)
        {
          parentingRef = new IntermediateReference(current.CurrentObject.Identifier, parentIdentifier, "~Owning");
        }

        newCorrespondingObject = new ModelEntry(
          current.CurrentObject,
          childObjectIds,
          current.CurrentReferences.OrderBy(iref => iref).ToArray(),
          parentingRef);
      }
      else
      {
        // An object-less node is a commit. It points at its single child's new entry and lists the
        // previous commit as ancestor when there was one. It is marked not persisted, so
        // GetRootCommit walks past it.
        var correspondingCommitEntry = current.CorrespondingObject as CommitEntry;
        var metadata = correspondingCommitEntry?.Metadata;
        ObjectId[] ancestors = new ObjectId[0];
        if (correspondingCommitEntry is not null)
        {
          ancestors = new[] { current.CorrespondingObject.ObjectId };
          metadata = metadata.WithPersisted(false);
        }
        else
        {
          metadata = new ModelMetadata("", "", false);
        }

        newCorrespondingObject = new CommitEntry(current.Children.Single().CorrespondingObject.ObjectId, metadata, ancestors);
      }

      // The new entry is stored and becomes the node's corresponding object.
      _intermediateRepository.AddObject(newCorrespondingObject);
      current.MarkAsCommitted(newCorrespondingObject);
    }

    public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
    {
      // The default mode is MatchSource, which also drops target references that the source lacks.
      return CopyTo(targetView, identifiers, exceptWith, targetOwner, ignoreDependencies, CopyMode.MatchSource);
    }

    /// <summary>
    /// Same as CopyTo(), but if the target already has elements with the same id, do not overwrite them.
    /// </summary>
    public HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
    {
      return CopyTo(targetView, identifiers, exceptWith, targetOwner, ignoreDependencies, CopyMode.Additive);
    }

    /// <summary>
    /// MatchSource also removes target references missing in the source. MatchTarget overwrites
    /// objects and removes obsolete children but keeps extra references. Additive adds only missing
    /// objects and deletes nothing beforehand.
    /// </summary>
    private enum CopyMode
    {
      MatchSource,
      MatchTarget,
      Additive
    }

    private HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies, CopyMode copyMode)
    {
      var deleted = new HashSet<Identifier>();
      // The target must be a StaticView, because its private indexes and nodes are edited
      // directly.
      if (targetView is not StaticView target)
      {
        throw new ArgumentException("This implementation can only copy to an in-memory model.", nameof(targetView));
      }

      // An empty owner means the target's top element, and the owner must exist in the target.
      if (targetOwner is null || targetOwner == Identifier.Empty)
      {
        targetOwner = target._containedEntity;
      }

      if (((IModelReader)targetView).GetObject(targetOwner) is null)
      {
        throw new ArgumentException($"The {nameof(targetOwner)} argument is missing", nameof(targetOwner));
      }

      var exceptedReferenceSources = new HashSet<Identifier>(exceptWith);

      // Children of an excepted element are not walked, unless the copy is additive and that
      // element already exists in the target.
      IEnumerable<TreeNode> ChildrenToCopy(TreeNode parent) =>
        parent.Children.Where(child => !exceptedReferenceSources.Contains(parent.CurrentObject.Identifier)
          || copyMode == CopyMode.Additive && target.GetObject(parent.CurrentObject.Identifier) is not null);

      foreach (var modelId in identifiers)
      {
        var node = LookupNode(modelId);
        if (node is null)
        {
          throw new ArgumentException($"CopyTo(): Could not find element with ID '{modelId}' in the intermediate repr of the selected model", nameof(identifiers));
        }

        // Collects everything reachable below modelId, minus excepted identifiers.
        var idsToCopy = new HashSet<Identifier>(node.Traverse(ChildrenToCopy, uint.MaxValue)
          .Select(n => n.CurrentObject.Identifier)
          .Where(id => !exceptedReferenceSources.Contains(id)));

        // References of the target model that point into the copied elements from outside
        var incomingReferences = idsToCopy
          .SelectMany(id => target.GetInReferences(id).Where(iref => !idsToCopy.Contains(iref.Source)))
          .ToList();

        // Unless the copy is additive, target descendants outside the copied set are deleted, so
        // the target subtree ends up holding only copied elements.
        if (copyMode != CopyMode.Additive)
        {
          foreach (var id in idsToCopy)
          {
            var targetNode = target.LookupNode(id);
            if (targetNode is not null)
            {
              var obsoleteIds = new HashSet<Identifier>(targetNode.Traverse(n => n.Children, uint.MaxValue).Select(n => n.CurrentObject.Identifier));
              obsoleteIds.ExceptWith(idsToCopy);
              foreach (var obsoleteId in obsoleteIds)
              {
                target.DeleteObject(obsoleteId);
              }
            }
          }
        }

        foreach (var id in idsToCopy)
        {
          // In additive mode, objects already present in the target keep their target version.
          if (copyMode != CopyMode.Additive || target.GetObject(id) is null)
            target.AddObject(GetObject(id));
          if (copyMode == CopyMode.MatchSource)
          {
            var staleReferences = target.GetOutReferences(id).Except(GetOutReferences(id))
              .Where(iref => iref.GroupName != "~Owning")
              .ToList();
            foreach (var staleReference in staleReferences)
            {
              target.DeleteReference(staleReference.Source, staleReference.GroupName, staleReference.Target);
            }
          }
        }

        foreach (var id in idsToCopy)
        {
          foreach (var reference in GetOutReferences(id))
          {
            // Every source reference is replayed except the copy root's own owning link, which
            // would point at its source-model parent; SetOwner below attaches it to targetOwner
            // instead.
            if (reference.Source != modelId || reference.GroupName != "~Owning")
              target.AddReference(reference.Source, reference.GroupName, reference.Target);
          }
        }

        if (!exceptedReferenceSources.Contains(modelId))
          target.SetOwner(modelId, targetOwner);

        // The incoming references saved earlier are restored, since the deletions above may have
        // removed them.
        foreach (var reference in incomingReferences)
        {
          target.AddReference(reference.Source, reference.GroupName, reference.Target);
        }
      }

      var technologyViews = _intermediateRepository.GetTechnologyViews();
      // Unless ignoreDependencies is set, every reference in the copied subtrees is checked. A
      // reference whose target exists neither in the target nor in any technology view is removed,
      // and its target is reported as deleted.
      if (!ignoreDependencies)
      {
        foreach (var identifier in identifiers)
        {
          var sourceNode = target.LookupNode(identifier);
          if (sourceNode is null)
            continue;
          var queue = new Queue<IntermediateReference>(
            sourceNode.Traverse(node => node.Children, uint.MaxValue)
            .SelectMany(node => node.CurrentReferences));
          foreach (var iref in target.GetOutReferences(identifier))
          {
            queue.Enqueue(iref);
          }

          while (queue.Count > 0)
          {
            var item = queue.Dequeue();

            if (((IModelReader)targetView).GetObject(item.Target) is null && technologyViews.All(technologyView => ((IModelReader)technologyView).GetObject(item.Target) is null))
            {
              targetView.DeleteReference(item.Source, item.GroupName, item.Target);
              deleted.Add(item.Target);
              // For a broken reference flagged IsChildOfSource, the references pointing to its
              // source are queued for checking, and then the source itself is deleted.
              if ((item.Constraints & ReferenceConstraints.IsChildOfSource) != 0)
              {
                // Process the reference for a broken item
                foreach (var connectorThatUsesTarget in ((IModelReader)targetView).GetInReferences(item.Source))
                {
                  queue.Enqueue(connectorThatUsesTarget);
                }

                // Clean up elements that don't have meaning as stand-alone (connectors, text shapes, etc...)
                var deletedElements = targetView.DeleteObject(item.Source);
                deleted.UnionWith(deletedElements);
              }
            }
          }
        }
      }

      return deleted;
    }

    public void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
    {
      // Uses MatchTarget with no exceptions, so objects are overwritten and extra target
      // references survive; dependencies are still checked.
      CopyTo(targetView, identifiers, new Identifier[] { }, targetOwner, false, CopyMode.MatchTarget);
    }

    /// <summary>
    /// Returns -1 regardless of how many elements the model holds.
    /// </summary>
    public long ApproximateElementCount => -1;
  }
}
