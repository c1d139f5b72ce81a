/*
 * Wraps another model view and hides every element that falls outside a filter of element ids,
 * while writes, saves, copies and metadata calls go straight to the wrapped view. An identifier is
 * visible according to the first filter id met while walking it and its ascendents in the wrapped
 * view: a white list shows only what lies under a listed id, a black list hides it. Answers are
 * cached in an allowed set and a forbidden set, which are emptied whenever the wrapped view's
 * Version differs from the one they were filled at. Read methods run objects, owned ids and both
 * ends of references through that check, while root queries return the filter's ids directly.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.ModelViews;

public class FilteredView : IModelView
{
	private readonly IModelView _modelView;
	/// <summary>
	/// Identifiers already resolved as visible for the version held in
	/// _lastVersionOfAllowedForbiddenIdsWereGenerated.
	/// </summary>
	private HashSet<Identifier> _allowedIds;
	/// <summary>
	/// Identifiers already resolved as hidden for that same version.
	/// </summary>
	private HashSet<Identifier> _forbiddenIds;
	private readonly ViewFilter _filter;

	public ObjectId CurrentRevision => _modelView.CurrentRevision;
	/// <summary>
	/// Starting at long.MinValue makes the first visibility check reset the caches and record the
	/// wrapped view's Version; if Version is itself long.MinValue, nothing is reset, but the sets
	/// are still empty.
	/// </summary>
	private long _lastVersionOfAllowedForbiddenIdsWereGenerated = long.MinValue;

	public long Version
	{
		get => _modelView.Version;
		set => _modelView.Version = value;
	}

	private ViewFilter SharedViewFilter => _filter;

    public FilteredView(IModelView modelView, ViewFilter filter)
	{
		_modelView = modelView;
		_forbiddenIds = new HashSet<Identifier>();
		_allowedIds = new HashSet<Identifier>();
		// RemoveLocked is called with the wrapped view before the filter is stored, and the same
		// ViewFilter instance the caller passed is kept.
		filter.RemoveLocked(_modelView);
		_filter = filter;
	}

	/// <summary>
	/// Determines whether the specified object is visible in this view, based on itself and its ascendents.
	/// </summary>
	private bool IsOrAreNonViewElement(Identifier identifier)
	{
		// A changed Version means the wrapped model may have changed ownership, so cached answers
		// could be stale and are dropped.
		if (_lastVersionOfAllowedForbiddenIdsWereGenerated != Version)
		{
			_forbiddenIds.Clear();
			_allowedIds.Clear();
			_lastVersionOfAllowedForbiddenIdsWereGenerated = Version;
		}

		if (_allowedIds.Contains(identifier))
			return true;
		if (_forbiddenIds.Contains(identifier))
			return false;
		// Every id visited up to the first filter hit gets the same answer and is cached. If the
		// walk yields C, then B, then A, and a white list holds B, then C and B become allowed and
		// A stays uncached. With no hit, all three are cached.
		List<Identifier> notAllowedIds = new List<Identifier>();
		foreach (Identifier id in identifier.GetAscendentsAndSelf(_modelView))
		{
			notAllowedIds.Add(id);
			if (SharedViewFilter.ElementIds.Contains(id))
			{
				// The nearest listed id decides: it is shown under a white list and hidden under a
				// black list.
				return SharedViewFilter.Type
					== ViewFilterType.WhiteList
						? RegisterAllowedIds(notAllowedIds)
						: RegisterForbiddenIds(notAllowedIds);
			}
		}

		// No id on the path is listed, so a white list hides it and a black list shows it.
		return SharedViewFilter.Type == ViewFilterType.WhiteList
			? RegisterForbiddenIds(notAllowedIds)
			: RegisterAllowedIds(notAllowedIds);
	}

	/// <summary>
	/// Returns true so the caller can return this call's result directly as the visibility answer.
	/// </summary>
	private bool RegisterAllowedIds(List<Identifier> notAllowedIds)
	{
		foreach (Identifier id in notAllowedIds)
			_allowedIds.Add(id);
		return true;
	}

	private bool RegisterForbiddenIds(List<Identifier> notForbiddenIds)
	{
		foreach (Identifier id in notForbiddenIds)
			_forbiddenIds.Add(id);
		return false;
	}

	#region Implementation of IModelReader

	/// <inheritdoc/>
	public IIntermediateObject GetObject(Identifier identifier)
	{
		// A hidden identifier yields null rather than a call to the wrapped view.
		return IsOrAreNonViewElement(identifier) ? _modelView.GetObject(identifier) : null;
	}

	/// <inheritdoc/>
	public IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
	{
		return _modelView.GetElements(identifier).Where(IsOrAreNonViewElement);
	}

	/// <inheritdoc/>
	public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
	{
		// A reference is kept only when both its source and its target are visible.
		return _modelView.GetOutReferences(identifier).Where(IsEndIdNotFiltered);
	}

	/// <inheritdoc/>
	public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
	{
		return _modelView.GetOutReferences(identifier, groupName).Where(IsEndIdNotFiltered);
	}

	/// <inheritdoc/>
	public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
	{
		return _modelView.GetInReferences(identifier).Where(IsEndIdNotFiltered);
	}

	/// <inheritdoc/>
	public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
	{
		return _modelView.GetInReferences(identifier, groupName).Where(IsEndIdNotFiltered);
	}

	/// <inheritdoc/>
	public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
	{
		// Returns the filter's ids whatever the options or filter type, without a visibility
		// check.
		return SharedViewFilter.ElementIds;
	}

	/// <inheritdoc />
	public IEnumerable<Identifier> GetRootIdentifiers()
	{
		return SharedViewFilter.ElementIds;
	}

	/// <inheritdoc/>
	public IEnumerable<IIntermediateObject> GetRootObjects()
	{
		// Under a black list the filter's ids are themselves hidden, so GetObject yields null for
		// each of them.
		return GetRootIdentifiers().Select(GetObject);
	}

	/// <inheritdoc/>
	public void AdviseObjectChange(Identifier identifier)
	{
		_modelView.AdviseObjectChange(identifier);
	}

	/// <inheritdoc/>
	public ModelErrors GetModelErrors()
	{
		return _modelView.GetModelErrors();
	}

	/// <inheritdoc/>
	public IEnumerable<Identifier> GetOwned(Identifier ownerId)
	{
		return _modelView.GetOwned(ownerId).Where(IsOrAreNonViewElement);
	}

	public Identifier GetOwner(Identifier child)
	{
		// A child the filter reports as allowed gets no owner, so it appears as a top-level
		// element; any other child gets an owner only if it is visible.
		if (SharedViewFilter.IsAllowed(child))
			return null;
		return IsOrAreNonViewElement(child) ? _modelView.GetOwner(child) : null;
	}

	/// <summary>
	/// List of profiles used by this model.
	/// </summary>
	public ICollection<IModelView> Profiles { get; set; }

	#endregion

	#region Implementation of IModelReader

	public ModelMetadata Metadata => _modelView.Metadata;

	#endregion

	#region Implementation of IModelWriter
	public void SwitchToRevision(ObjectId modelRevision)
	{
		_modelView.SwitchToRevision(modelRevision);
	}

    public void AddObject(IIntermediateObject intermediateObject)
    {
        _modelView.AddObject(intermediateObject);
    }

    public void AddReference(Identifier source, string groupName, Identifier target)
    {
        _modelView.AddReference(source, groupName, target);
    }

    public HashSet<Identifier> DeleteObject(Identifier identifier)
    {
        return _modelView.DeleteObject(identifier);
    }

    public void DeleteReference(Identifier source, string groupName, Identifier target)
    {
        _modelView.DeleteReference(source, groupName, target);
    }

    public void DeleteReferences(Identifier source, string groupName)
    {
        _modelView.DeleteReferences(source, groupName);
    }

    public void SetOwner(Identifier child, Identifier owner)
    {
        _modelView.SetOwner(child, owner);
    }

    public IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
    {
        return _modelView.CreateNewObject(metaInfo, identifier);
    }

    public IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
    {
        return _modelView.CopyObjects(targetIdentifier, identifiers);
    }

    public void Save(IWriteAdapter writeAdapter, SaveOptions saveOptions) => _modelView.Save(writeAdapter, saveOptions);

    public void Save(IWriteAdapter writeAdapter) => _modelView.Save(writeAdapter);

    public void Save(SaveOptions saveOptions) => _modelView.Save(saveOptions);

    public void Save() => _modelView.Save();

	/// <inheritdoc/>
	public ObjectId GetOid(Identifier identifier)
	{
		return _modelView.GetOid(identifier);
	}

	/// <inheritdoc/>
	public HashSet<Identifier> CopyTo(
		IModelView targetView,
		ICollection<Identifier> identifiers,
		ICollection<Identifier> except,
		Identifier targetOwner,
		bool ignoreDependencies = false)
	{
		return _modelView.CopyTo(targetView, identifiers, except, targetOwner, false);
	}

	/// <inheritdoc/>
	public HashSet<Identifier> CopyToAdditive(
		IModelView targetView,
		ICollection<Identifier> identifiers,
		ICollection<Identifier> except,
		Identifier targetOwner,
		bool ignoreDependencies = false)
	{
		return _modelView.CopyToAdditive(targetView, identifiers, except, targetOwner, false);
	}

	/// <inheritdoc/>
	public HashSet<Identifier> CopyTo(
		IModelView targetView,
		ICollection<Identifier> identifiers,
		Identifier targetOwner)
	{
		return _modelView.CopyTo(targetView, identifiers, targetOwner);
	}

	public void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
	{
		_modelView.SyncTo(targetView, identifiers, targetOwner);
	}

	/// <summary>
	/// Reports -1 rather than the wrapped view's count, since the visible count is unknown without
	/// resolving every element.
	/// </summary>
	public long ApproximateElementCount => -1;

	#endregion

	#region property filter

	private bool IsOrAreNonViewElement(IIntermediateElement element)
	{
		// An element that is neither an object nor a reference counts as hidden, and a reference
		// needs both ends visible.
		IIntermediateObject io = element as IIntermediateObject;
		if (io != null)
			return IsOrAreNonViewElement(io.Identifier);

		IntermediateReference ir = element as IntermediateReference;
		return !ReferenceEquals(ir, null)
		       && IsOrAreNonViewElement(ir.Source)
		       && IsOrAreNonViewElement(ir.Target);
	}

	private bool IsEndIdNotFiltered(IntermediateReference r)
	{
		return IsOrAreNonViewElement(r.Source) &&
		       IsOrAreNonViewElement(r.Target);
	}

	#endregion
}
