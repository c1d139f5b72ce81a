using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.DataModels.MyUml.Uml2.Classes;
#if OTHER_VERSION // its IModelObject (Guid) would be ambiguous with the WeltaTro.MetaData.IModelObject (Identifier) the built code uses
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    using Utils = AlraNex.DiffAndMerge.DataContracts.Utils;

    /// <summary>
    /// The generic base does the type check once, so derived rules get typed objects and only need
    /// to list their properties through the CheckPropertySave helpers.
    /// </summary>
#if OTHER_VERSION // the base AbstractDiffRule (non-generic) exists nowhere; built: this is a partial of AbstractDiffRule.cs, which has the constructor, ForInterface and both Diff overloads
    public abstract class AbstractDiffRule<T> : AbstractDiffRule where T : class
    {
        protected AbstractDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
        }
    
        /// <summary>
        /// A rule declares only T, so the dispatcher matches it to objects of that interface.
        /// </summary>
        public override Type[] ForInterfaces => new[] { typeof(T) };
        
        public override DiffEntryItem Diff(DiffEntryItem newEntry, IModelObject baseObj, IModelObject branchObj, ICollection<InformationEntry> information)
        {
            // A non-null object of another type ends the rule without adding anything, so this
            // rule only contributes to entries whose objects are of type T; null objects pass
            // through to the typed overload.
            if (baseObj != null && !(baseObj is T) || branchObj != null && !(branchObj is T))
            {
                return newEntry;
            }
            
            newEntry = Diff(newEntry,(T)baseObj,(T)branchObj, information);

            return newEntry;
        }

        public abstract DiffEntryItem Diff(DiffEntryItem newEntry, T baseObj, T branchObj,
            ICollection<InformationEntry> information);

#else
    public abstract partial class AbstractDiffRule<T> where T : class
    {
#endif
        public DiffEntryItem CheckPropertySave(DiffEntryItem entry, string propertyName, T baseObject, T branchObject,
            Func<T, IEnumerable<string>> valueReader, ICollection<InformationEntry> information)
        {
            try
            {
                // Both sides null is a misuse by the caller; it is caught below and turned into an
                // error entry instead of an exception.
                if (baseObject == null && branchObject == null)
                {
                    throw new ArgumentException("Error both arguments are null.");
                }

                if (baseObject != null && branchObject != null)
                {
                    var valueOfBase = valueReader(baseObject);
                    var valueOfBranch = valueReader(branchObject);

                    entry = CheckEnumerableSave(entry, propertyName, valueOfBase, valueOfBranch, information);
                }
                else if (baseObject != null)
                {
                    // Property is not in branch
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Removed);
                }
                else
                {
                    // Property is not in base
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.New);
                }
            }
            catch (Exception e)
            {
                var msg = string.Format("Error with property '{0}' in rule '{1}'.", propertyName, GetType().FullName);
                logger.LogError(e, msg);
                information.Add(new InformationEntry(InformationState.Error, msg, entry, e));
            }

            return entry;
        }


        /// <summary>
        /// This is the same as the generic enumerable overload, fixed to lists of number
        /// collections so they reach the numeric comparison.
        /// </summary>
        public DiffEntryItem CheckPropertySaveICollectionDouble(DiffEntryItem entry, string propertyName, T baseObject,
            T branchObject, Func<T, IEnumerable<ICollection<double>>> valueReader, ICollection<InformationEntry> information)
        {
            try
            {
                if (baseObject == null && branchObject == null)
                {
                    throw new ArgumentException("Error both arguments are null.");
                }

                if (baseObject != null && branchObject != null)
                {
                    var valueOfBase = valueReader(baseObject);
                    var valueOfBranch = valueReader(branchObject);

                    entry = CheckEnumerableSave(entry, propertyName, valueOfBase, valueOfBranch, information);
                }
                else if (baseObject != null)
                {
                    // Property is not in branch
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Removed);
                }
                else
                {
                    // Property is not in base
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.New);
                }
            }
            catch (Exception e)
            {
                var msg = string.Format("Error with property '{0}' in rule '{1}'.", propertyName, GetType().FullName);
                logger.LogError(e, msg);
                information.Add(new InformationEntry(InformationState.Error, msg, entry, e));
            }

            return entry;
        }

        private DiffEntryItem CheckNamedElementPropertySave(DiffEntryItem entry, string propertyName, T baseObject,
            T branchObject, Func<T, IMyNamedElement> valueReader, ICollection<InformationEntry> information)
        {
            // Compares the referenced elements by their Guid
            return CheckPropertySave<string>(entry, propertyName, baseObject, branchObject,
                obj => valueReader(obj)?.Identifier.Id, information);
        }
        
        /// <summary>
        /// This method is for property values that implement <see cref="IMyNamedElement"/>.
        /// In future versions this should be renamed to give the name a more generic appearance.
        /// It was done like this for compatibility reasons.
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="propertyName"></param>
        /// <param name="baseObject"></param>
        /// <param name="branchObject"></param>
        /// <param name="valueReader"></param>
        /// <param name="information"></param>
        /// <returns></returns>
        protected DiffEntryItem CheckPropertySaveEnumerableIMyNamedElement(DiffEntryItem entry, string propertyName,
            T baseObject, T branchObject, Func<T, IEnumerable<IMyNamedElement>> valueReader,
            ICollection<InformationEntry> information)
        {
            // Handling the case IEnumerable<IMyNamedElement> as IEnumerable<string>.
            // If the compiler chooses the wrong CheckPropertySave method, this method will do the transition
            return CheckPropertySave(entry, propertyName,baseObject,branchObject,
                baseObj => (valueReader(baseObj) ?? Enumerable.Empty<IMyNamedElement>()).Select(x => x?.Identifier.Id),
                information);
        }

        protected DiffEntryItem CheckPropertySave<TValue>(DiffEntryItem entry, string propertyName, T baseObject,
            T branchObject, Func<T, IEnumerable<TValue>> valueReader, ICollection<InformationEntry> information)
        {
            try
            {
                if (baseObject == null && branchObject == null)
                {
                    throw new ArgumentException("Error both arguments are null.");
                }

                if (baseObject != null && branchObject != null)
                {
                    var valueOfBase = valueReader(baseObject);
                    var valueOfBranch = valueReader(branchObject);

                    entry = CheckEnumerableSave(entry, propertyName, valueOfBase, valueOfBranch, information);
                }
                else if (baseObject != null)
                {
                    // Property is not in branch
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Removed);
                }
                else
                {
                    // Property is not in base
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.New);
                }
            }
            catch (Exception e)
            {
                var msg = string.Format("Error with property '{0}' in rule '{1}'.", propertyName, GetType().FullName);
                logger.LogError(e, msg);
                information.Add(new InformationEntry(InformationState.Error, msg, entry, e));
            }

            return entry;
        }
        
        /// <summary>
        /// This method checks if the value of a property is changed.
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="propertyName"></param>
        /// <param name="baseObject"></param>
        /// <param name="branchObject"></param>
        /// <param name="valueReader"></param>
        /// <param name="information"></param>
        /// <returns></returns>
        protected DiffEntryItem CheckPropertySave<TValue>(DiffEntryItem entry, string propertyName, T baseObject,
            T branchObject, Func<T, TValue> valueReader, ICollection<InformationEntry> information)
        {
            try
            {
                if (baseObject == null && branchObject == null)
                {
                    throw new ArgumentException("Error both arguments are null.");
                }

                if (baseObject != null && branchObject != null)
                {
                    var baseValue = valueReader(baseObject);
                    var branchValue = valueReader(branchObject);

                    // A model-object value is compared by its Guid, not by reference.
                    if (baseValue is IModelObject && branchValue is IModelObject)
                    {
                        // This returns straight away and re-reads both values through the reader
                        // instead of using baseValue and branchValue.
                        return CheckPropertySave<string>(entry, propertyName, baseObject, branchObject, baseObj => (valueReader(baseObj) as IModelObject)?.Guid, information);
                    }

                    // Strings are handled apart so that null and the empty string count as the
                    // same missing value; see CheckStringSave.
                    if (baseValue is string && branchValue is string)
                    {
                        entry = CheckStringSave(entry, propertyName, baseValue as string, branchValue as string);
                    }
                    else
                    {
                        entry = CheckObjectSave(entry, propertyName, baseValue, branchValue);
                    }
                }
                else if (baseObject != null)
                {
                    // Property is not in branch
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Removed);
                }
                else
                {
                    // Property is not in base
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.New);
                }
            }
            catch (Exception e)
            {
                var msg = string.Format("Error with property '{0}' in rule '{1}'.", propertyName, GetType().FullName);
                logger.LogError(e, msg);
                information.Add(new InformationEntry(InformationState.Error, msg, entry, e));
            }

            return entry;
        }

        private DiffEntryItem CheckObjectSave(DiffEntryItem entry, string propertyName, object objA, object objB)
        {
            if (!Equals(objA, objB))
            {
                // The branch-null check comes first, so only base-null with a non-null branch is
                // reported as Added.
                if (Equals(objB, null))
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Removed);
                }
                else if (Equals(objA, null))
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.New);
                }
                else
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Modified);
                }
            }
            else
            {
                entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unmodified);
            }

            return entry;
        }

        private DiffEntryItem CheckStringSave(DiffEntryItem entry, string propertyName, string strA, string strB)
        {
            // Null and empty are not equal here but both count as missing, so null against "" is
            // reported as Removed, not Same.
            if (!Equals(strA, strB))
            {
                if (string.IsNullOrEmpty(strB))
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Removed);
                }
                else if (string.IsNullOrEmpty(strA))
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.New);
                }
                else
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Modified);
                }
            }
            else
            {
                entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unmodified);
            }

            return entry;
        }

        private DiffEntryItem CheckEnumerableSave<TValue>(DiffEntryItem entry, string propertyName,
            IEnumerable<TValue> valueOfBase, IEnumerable<TValue> valueOfBranch, ICollection<InformationEntry> information,
            bool checkOrder = false)
        {
            // A null enumerable on either side is reported as Error, not as Added or Removed;
            // readers are expected to return an empty sequence when there is nothing.
            if (valueOfBase == null || valueOfBranch == null)
            {
                // The only way I could get here is from an error of an implemented DiffRule.
                // Because the property is there, but the value of the property is null.
                entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unknown);

                var msg = string.Format("Error with property '{0}' in rule '{1}'. Value is null.", Utils.GetPropertyId<T>(propertyName),
                    GetType().FullName);
                logger.LogError(msg);

                information.Add(new InformationEntry(InformationState.Error,
                    Utils.GetPropertyId<T>(propertyName).Name, entry, msg));
            }
            else
            {
                // Lists are reused as they are and other sequences are read once into a list, so
                // lazy readers are not enumerated more than once.
                var valueOfBaseList = valueOfBase as IList<TValue> ?? valueOfBase.ToList();
                var valueOfBranchList = valueOfBranch as IList<TValue> ?? valueOfBranch.ToList();
                
                // Model-object lists are compared by Guid sets, so the same element instance read
                // twice or two instances with equal Guid count as equal; null items are skipped.
                if (typeof(IModelObject).IsAssignableFrom(typeof(TValue)))
                {
                    var baseGuidSet = new HashSet<string>();
                    var branchGuidSet = new HashSet<string>();
                    foreach (var elementBase in valueOfBaseList)
                    {
                        IModelObject modelObject = elementBase as IModelObject;
                        if (modelObject != null)
                            baseGuidSet.Add(modelObject.Identifier.Id);
                    }
                    foreach (var elementBranch in valueOfBranchList)
                    {
                        IModelObject modelObject = elementBranch as IModelObject;
                        if (modelObject != null)
                            branchGuidSet.Add(modelObject.Identifier.Id);
                    }
                
                    var allBaseGuids = new HashSet<string>(baseGuidSet);
                    var allBranchGuids = new HashSet<string>(branchGuidSet);

                    // addedSet = run2.Except(run1)
                    branchGuidSet.ExceptWith(allBaseGuids);
                    var addedSet = branchGuidSet;
                    // removedSet = run1.Except(run2)
                    baseGuidSet.ExceptWith(allBranchGuids);
                    var removedSet = baseGuidSet;

                    // sameSet is the intersection of both Guid sets, built as union minus added
                    // minus removed.
                    var sameSet = new HashSet<string>(allBaseGuids);
                    sameSet.UnionWith(allBranchGuids);
                    sameSet.ExceptWith(addedSet);
                    sameSet.ExceptWith(removedSet);
                
                    // Duplicates collapse in the sets, so [A, A, B] against [A, B] is Same even
                    // though the counts differ.
                    var changed = removedSet.Count > 0 || addedSet.Count > 0;
                    // The order check only runs when the Guid sets match, and checkOrder is never
                    // set by the callers here, so order changes are always ignored.
                    if (checkOrder && !changed)
                    {
                        // the casts are save because it is checked above
                        for (int i = 0; i < valueOfBaseList.Count; i++)
                        {
                            string baseId = ((IModelObject) valueOfBaseList[i]).Identifier.Id;
                            string branchId = ((IModelObject) valueOfBranchList[i]).Identifier.Id;
                            if (!Equals(baseId,branchId))
                            {
                                changed = true;
                                break;
                            }
                        }
                    }

                    if (changed)
                    {
                        entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Modified);
                    }
                    else
                    {
                        entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unmodified);
                    }
                }
                else if (typeof(IEnumerable<double>).IsAssignableFrom(typeof(TValue)))
                {
                    // Check if each subcollection is the same
                    var changed = false;
                    // Multidimensional arrays need special comparatison
                    if (valueOfBaseList.Count != valueOfBranchList.Count)
                    {
                        changed = true;
                    }
                    else
                    {
                        for (int i = 0; i < valueOfBaseList.Count; i++)
                        {
                            IEnumerable<double> basePoints = valueOfBaseList[i] as IEnumerable<double>;
                            IEnumerable<double> branchPoints = valueOfBranchList[i] as IEnumerable<double>;
                            // Two null sub-collections at the same index count as equal; only one
                            // null side is a change.
                            if (basePoints != null || branchPoints != null)
                            {
                                if (basePoints == null || branchPoints == null)
                                {
                                    changed = true;
                                }
                                else
                                {
                                    // SequenceEqual uses default double equality, so NaN equals
                                    // NaN and 0.0 equals -0.0; no tolerance is applied.
                                    changed |= !basePoints.SequenceEqual(branchPoints);
                                }
                            }
                        }
                    }
                    if (changed)
                    {
                        entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Modified);
                    }
                    else
                    {
                        entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unmodified);
                    }
                }
                else
                {
                    // Except is set-based, so duplicates and order are ignored: [1, 1, 2] against
                    // [2, 1] gives Same unless checkOrder is set.
                    var removed = valueOfBaseList.Except(valueOfBranchList).ToList();
                    var added = valueOfBranchList.Except(valueOfBaseList).ToList();

                    var changed = removed.Count > 0 || added.Count > 0;

                    if (checkOrder && !changed)
                    {
                        for (int i = 0; i < valueOfBaseList.Count; i++)
                        {
                            TValue baseItem = valueOfBaseList[i];
                            TValue branchItem = valueOfBranchList[i];
                            if (!Equals(baseItem, branchItem))
                            {
                                changed = true;
                                break;
                            }
                        }
                    }

                    if (changed)
                    {
                        entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Modified);
                    }
                    else
                    {
                        entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unmodified);
                    }
                }
            }
            return entry;
        }

        protected DiffEntryItem CheckSubProperties<TValue>(DiffEntryItem entry, string propertyName, IEnumerable<TValue> valueA,
            IEnumerable<TValue> valueB, ICollection<InformationEntry> information, AbstractDiffRule<TValue> diffRule)
            where TValue : class, IMyNamedElement
        {
            // Only both-null is an error here; a single null side is treated as an empty list
            // below, so every child on the other side counts as added or removed.
            if (valueA == null && valueB == null)
            {
                // The only way I could get here is from an error of an implemented DiffRule.
                // Because the property is there, but the value of the property is null.
                entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unknown);

                var msg = string.Format("Error with property '{0}' in rule '{1}'. Value is null.", Utils.GetPropertyId<T>(propertyName),
                    GetType().FullName);
                logger.LogError(msg);

                information.Add(new InformationEntry(InformationState.Error,
                    Utils.GetPropertyId<T>(propertyName).Name, entry, msg));
            }
            else
            {
                // This 2 lines enables a nicer behaviour of this method.
                // Maybe there is a better solution to handle null for each of the two values.
                // But I did not found a better one.
                if (valueA == null)
                {
                    valueA = new List<TValue>();
                }

                if (valueB == null)
                {
                    valueB = new List<TValue>();
                }

                var valueOfBaseList = valueA as IList<TValue> ?? valueA.ToList();
                var valueOfBranchList = valueB as IList<TValue> ?? valueB.ToList();

                // ToDictionary throws ArgumentException on a duplicate Guid, which is not caught
                // in this method, so two children sharing a Guid on either side abort the whole
                // comparison.
                var baseById = valueOfBaseList.ToDictionary(a => a.Identifier.Id, a => a);
                var branchById = valueOfBranchList.ToDictionary(a => a.Identifier.Id, a => a);
                
                var baseGuidSet = new HashSet<string>();
                var branchGuidSet = new HashSet<string>();
                foreach (var elementBase in valueOfBaseList)
                {
                    IModelObject modelObject = elementBase as IModelObject;
                    if (modelObject != null)
                        baseGuidSet.Add(modelObject.Identifier.Id);
                }
                foreach (var elementBranch in valueOfBranchList)
                {
                    IModelObject modelObject = elementBranch as IModelObject;
                    if (modelObject != null)
                        branchGuidSet.Add(modelObject.Identifier.Id);
                }
                
                var allBaseGuids = new HashSet<string>(baseGuidSet);
                var allBranchGuids = new HashSet<string>(branchGuidSet);

                // addedSet = run2.Except(run1)
                branchGuidSet.ExceptWith(allBaseGuids);
                var addedSet = branchGuidSet;
                // removedSet = run1.Except(run2)
                baseGuidSet.ExceptWith(allBranchGuids);
                var removedSet = baseGuidSet;

                var sameSet = new HashSet<string>(allBaseGuids);
                sameSet.UnionWith(allBranchGuids);
                sameSet.ExceptWith(addedSet);
                sameSet.ExceptWith(removedSet);
                
                bool hasChanged = false;
                // Children present on only one side already mark the property as changed, so child
                // rules run only when both sides hold the same Guid set.
                if (addedSet.Count != 0 || removedSet.Count != 0)
                {
                    hasChanged = true;
                }
                else
                {
                    // Each shared child is diffed into a fresh throwaway entry; only its property
                    // states feed back into the flag, and its own property details are not added
                    // to this entry.
                    foreach (var guid in sameSet)
                    {
                        var childEntry = new DiffEntryItem(entry.Branch, entry.Element, DiffState.Unmodified, ImmutableDictionary<PropertyIdentifier, DiffState>.Empty);
                        childEntry = diffRule.Diff(childEntry, baseById[guid], branchById[guid], information);
                        // Error states from a child rule are not counted as a change, so a failing
                        // child rule alone leaves the property Same.
                        hasChanged |= childEntry.Properties.Any(a => a.Value != DiffState.Unknown && a.Value != DiffState.Unmodified);
                    }
                }


                if (hasChanged)
                {
                    // Nested changes are reported as InlineChanged rather than Changed, so the
                    // caller can tell a change inside a child from a change to the reference list
                    // itself.
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Modified);
                }
                else
                {
                    entry = entry.AddProperty(Utils.GetPropertyId<T>(propertyName), DiffState.Unmodified);
                }
            }
            return entry;
        }
    }
}
