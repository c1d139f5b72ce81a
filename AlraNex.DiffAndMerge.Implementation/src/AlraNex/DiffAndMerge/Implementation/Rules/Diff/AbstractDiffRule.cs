using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff {
    /// <summary>A diff rule that forms the basis for the most diff rules. Makes diffing much easier.
    /// Generic. You need to supply T to make it work. Usually T is the interface when the rule was written.</summary>
    /// <typeparam name="T">The semantic meeting that the rule governs.</typeparam>
    public abstract partial class AbstractDiffRule<T> : IDiffRule where T : class {
        /// <summary>
        /// Registration order is the order in which Diff applies the resolvers.
        /// </summary>
        private readonly List<IDiffEntryResolver<T>> diffProperties = new();
        private readonly List<IProperty> ignoredProperties = new();
        protected ILogger logger;
        protected ILoggerFactory loggerFactory;

                /// <inheritdoc />
        public IEnumerable<IProperty> DiffProperties => diffProperties;
                /// <inheritdoc />
        public IEnumerable<IProperty> IgnoredProperties => ignoredProperties;
                /// <inheritdoc />
        public Type ForInterface => typeof(T);

        /// <summary>Constructor, takes a logger factory for logging</summary>
        /// <param name="loggerFactory"></param>
        public AbstractDiffRule(ILoggerFactory loggerFactory) {
            // Must be set before derived constructors call AddPropertyDiff, which passes this
            // factory to every resolver it creates.
            this.loggerFactory = loggerFactory;
            // The log category is AbstractDiffRule<T>, not the derived rule type.
            logger = loggerFactory.CreateLogger<AbstractDiffRule<T>>();
        }
                /// <inheritdoc />
        public override string ToString() {
            return "Diffrule for: " + ForInterface?.Name;
        }

        /// <summary>Ignores a certain property. Usefull to make intension clear and for test coverage.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="description">A small description</param>
        protected void IgnoreProperty(string name, string description) {
            // Ignored properties are only listed and never diffed. Duplicates are not checked.
            ignoredProperties.Add(new ServiceProperty(name, description));
        }

        #region Add diff
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
                protected void AddPropertyDiff(string name, Func<T, long> readValue) {
            // long, double, int, bool and Enum values all use NeverEmptyRule. Strings use
            // StringDiffRule.
            diffProperties.Add(new NeverEmptyRule<T, long>(loggerFactory, name, readValue));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
                protected void AddPropertyDiff(string name, Func<T, double> readValue) {
            diffProperties.Add(new NeverEmptyRule<T, double>(loggerFactory, name, readValue));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
                protected void AddPropertyDiff(string name, Func<T, int> readValue) {
            diffProperties.Add(new NeverEmptyRule<T, int>(loggerFactory, name, readValue));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
                protected void AddPropertyDiff(string name, Func<T, string> readValue) {
            diffProperties.Add(new StringDiffRule<T>(loggerFactory, name, readValue));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
                protected void AddPropertyDiff(string name, Func<T, bool> readValue) {
            diffProperties.Add(new NeverEmptyRule<T, bool>(loggerFactory, name, readValue));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
                protected void AddPropertyDiff(string name, Func<T, Enum> readValue) {
            diffProperties.Add(new NeverEmptyRule<T, Enum>(loggerFactory, name, readValue));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
        protected void AddPropertyDiff(string name, Func<T, IModelObject> readValue) {
            // A reference is compared by its identifier Id as a string. A null reference yields a
            // null Id.
            diffProperties.Add(new StringDiffRule<T>(loggerFactory, name, a => readValue(a)?.Identifier.Id));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
        /// <param name="preserveOrder">True will create not just list equality but list order equality</param>
        protected void AddPropertyDiff(string name, Func<T, IEnumerable<string>> readValue, bool preserveOrder = false) {
            // With preserveOrder false, only list membership is compared.
            diffProperties.Add(new CollectionDiffRule<T, string>(loggerFactory, name, readValue, preserveOrder));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
        /// <param name="preserveOrder">True will create not just list equality but list order equality</param>
        protected void AddPropertyDiff(string name, Func<T, IEnumerable<ICollection<double>>> readValue, bool preserveOrder = false) {
            diffProperties.Add(new DoubleCollectionDiffRule<T>(loggerFactory, name, readValue, preserveOrder));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
        /// <param name="diffRule"></param>
        /// <param name="preserveOrder">True will create not just list equality but list order equality</param>
                protected void AddSubElementPropertyDiff<U>(string name, Func<T, IEnumerable<IModelObject>> readValue, AbstractDiffRule<U> diffRule, bool preserveOrder = false) where U : class {
            // Each sub-element is diffed with the supplied rule for U.
            diffProperties.Add(new ModelObjectDiffRule<T, U>(loggerFactory, name, readValue, preserveOrder, diffRule));
        }
        /// <summary>Registers a new propery to be diffed. The function is used to read the value of the property from the model.</summary>
        /// <param name="name">The name of the property</param>
        /// <param name="readValue">The function used to read the property from the model.</param>
        /// <param name="preserveOrder">True will create not just list equality but list order equality</param>
        protected void AddPropertyDiff(string name, Func<T, IEnumerable<IModelObject>> readValue, bool preserveOrder = false)  {
            // readValue must not return null, because Select is called on its result. Null
            // elements map to null Ids.
            diffProperties.Add(new CollectionDiffRule<T, string>(loggerFactory, name, a => readValue(a).Select(a => a?.Identifier?.Id), preserveOrder));
        }
        #endregion

        #region Diff Functions
        /// <summary>The generic diff routine. It is the actual work function of the rule. Performs type matching and calls the generic Diff.</summary>
        /// <inheritdoc />
        public virtual DiffEntryItem Diff(DiffEntryItem newEntry, T baseObj, T branchObj, ICollection<InformationEntry> information) {
            // Each resolver receives the entry returned by the previous one, and the result
            // replaces newEntry.
            foreach (IDiffEntryResolver<T> property in diffProperties) {
                newEntry = property.ResolveDiffEntry(newEntry, baseObj, branchObj, information);
            }
            return newEntry;
        }

        /// <inheritdoc />
        public virtual DiffEntryItem Diff(DiffEntryItem newEntry, IModelObject baseObj, IModelObject branchObj, ICollection<InformationEntry> information) {
            // A null object on either side is allowed and passed on as null T. An object of
            // another type returns the entry unchanged, so this rule skips it.
            if ((baseObj != null && !(baseObj is T)) ||
                (branchObj != null && !(branchObj is T))) {
                return newEntry;
            }
            return Diff(newEntry, baseObj as T, branchObj as T, information);
        }
        #endregion
    }
}
