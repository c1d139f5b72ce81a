/*
 * Supplies readers with one shared error collection and with default answers built on the abstract
 * lookups. Root objects come from resolving root identifiers through GetObject, and the owner
 * comes from the first outgoing ownership reference. Read options, change advice and disposal are
 * ignored unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.ModelReaders
{
    /// <summary>
    /// Common base of readers and converters: keeps the errors found while reading and gives
    /// defaults for the members a reader need not answer itself.
    /// </summary>
    public abstract class ModelReaderBase : IModelReader, IDisposable
    {
        /// <summary>
        /// Created once per reader; AddError writes into it, and GetModelErrors hands out this same
        /// instance rather than a copy.
        /// </summary>
        protected ModelErrors ModelErrors { get; } = new ModelErrors();

        public void AddError(Identifier identifier, IErrorInfo errorInfo)
        {
            ModelErrors.Add(identifier, errorInfo);
        }

        public abstract IIntermediateObject GetObject(Identifier identifier);

        public abstract IEnumerable<IIntermediateElement> GetElements(Identifier identifier);

        public abstract IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier);

        public abstract IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName);

        public abstract IEnumerable<IntermediateReference> GetInReferences(Identifier identifier);

        public abstract IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName);

        public abstract IEnumerable<Identifier> GetRootIdentifiers();

        public virtual IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options) => GetRootIdentifiers();

        /// <summary>
        /// Deferred: each enumeration calls GetRootIdentifiers and GetObject afresh, and drops
        /// identifiers whose object resolves to null.
        /// </summary>
        public virtual IEnumerable<IIntermediateObject> GetRootObjects() => GetRootIdentifiers().Select(GetObject).Where(o => o != null);

        public virtual void AdviseObjectChange(Identifier identifier)
        {
        }

        public virtual ModelErrors GetModelErrors() => ModelErrors;

        public abstract IEnumerable<Identifier> GetOwned(Identifier ownerId);

        /// <summary>
        /// Null when the child has no outgoing reference in the ownership group; when there are
        /// several, only the first one returned is used.
        /// </summary>
        public virtual Identifier GetOwner(Identifier child) => GetOutReferences(child, Consts.IN_OUT_REF_NAME).FirstOrDefault()?.Target;

        public virtual ICollection<IModelView> Profiles { get; set; } = new List<IModelView>();

        public abstract ModelMetadata Metadata { get; }

        /// <summary>
        /// -1 when the reader cannot tell.
        /// </summary>
        public virtual long ApproximateElementCount => -1;

        public virtual void Dispose()
        {
        }
    }
}
