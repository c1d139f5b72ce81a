using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Converters
{
    /// <summary>
    /// Wraps a source model reader: objects are read from the source and passed through Convert,
    /// out-references and GetObject are derived from the converted elements, and the other members
    /// forward to the source unchanged.
    /// </summary>
    public abstract class ConverterBase : ModelReaderBase
    {
        /// <summary>
        /// Left null by the parameterless constructor; every member that reads SourceRepository
        /// dereferences it, so it must be assigned before any of them is called.
        /// </summary>
        private IModelReader _sourceRepository;

        /// <summary>
        /// Converters built with the parameterless constructor set it in their own constructor.
        /// </summary>
        protected IModelReader SourceRepository
        {
            get { return _sourceRepository; }
            set { _sourceRepository = value; }
        }

        private readonly ConversionOptions _options;

        protected ConverterBase(IModelReader modelReader)
            :this(modelReader, ConversionOptions.DefaultOptions)
        {
        }

        /// <summary>
        /// Leaves the source unset and uses the default options.
        /// </summary>
        protected ConverterBase()
            : this(null, ConversionOptions.DefaultOptions)
        {
        }

        protected ConverterBase(IModelReader modelReader, ConversionOptions conversionOptions)
        {
            _options = conversionOptions;
            _sourceRepository = modelReader;
        }

        public ConversionOptions Options
        {
            get { return _options; }
        }

        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            // The source object is fetched first, and only that one object is handed to Convert.
            IIntermediateObject intermediateObject = SourceRepository.GetObject(identifier);
            // If the source has no object for the identifier, the result is an empty sequence and
            // Convert is never called.
            if (intermediateObject == null)
            {
                return Enumerable.Empty<IIntermediateElement>();
            }
            return Convert(intermediateObject);
        }

        /// <summary>
        /// Yields lazily, so conversion happens only when the caller enumerates; overrides may
        /// yield several elements, such as references, for one object.
        /// </summary>
        public virtual IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            //Default convert will just pass objects through
            yield return intermediateObject;
        }

        public override void AdviseObjectChange(Identifier identifier)
        {
            SourceRepository.AdviseObjectChange(identifier);
        }

        public override ModelErrors GetModelErrors()
        {
            // The source's errors come first, combined with errors recorded on this reader.
            return SourceRepository.GetModelErrors().CombineWith(ModelErrors);
        }

        public override ModelMetadata Metadata
        {
            get { return SourceRepository.Metadata; }
        }

        public override long ApproximateElementCount
        {
            get { return SourceRepository.ApproximateElementCount; }
        }

        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return SourceRepository.GetRootIdentifiers(options);
        }

        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
#pragma warning disable 618
            return SourceRepository.GetRootIdentifiers();
#pragma warning restore 618
        }

        public override IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            return SourceRepository.GetOwned(ownerId);
        }

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            return SourceRepository.GetInReferences(identifier);
        }

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return SourceRepository.GetInReferences(identifier, groupName);
        }

        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            // Out-references come from the converted elements rather than the source, so
            // references added by Convert are included, keeping only those whose Source is this
            // identifier.
            return GetElements(identifier).OfType<IntermediateReference>().Where(iref => iref.Source == identifier);
        }

        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            // A reference is kept only when both its source and its group name match.
            return GetElements(identifier).OfType<IntermediateReference>()
                .Where(iref => iref.Source == identifier && iref.GroupName == groupName);
        }

        public override IIntermediateObject GetObject(Identifier identifier)
        {
            // Returns the first converted object whose identifier matches, and null if there is
            // none. For example, if Convert yields only an object with a different identifier, the
            // result is null.
            var allElements = GetElements(identifier);
            return allElements.OfType<IIntermediateObject>().FirstOrDefault(element => element.Identifier == identifier);
        }
    }
}
