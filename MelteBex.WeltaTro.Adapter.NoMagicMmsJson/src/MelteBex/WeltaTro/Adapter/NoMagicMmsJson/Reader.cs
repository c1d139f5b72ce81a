using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelteBex.WeltaTro.Adapter.NoMagicMmsJson.Repository;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ObjectStore;

using NLog;

using Newtonsoft.Json.Linq;

using ErrorInfo_ReferenceNotSet = MelteBex.WeltaTro.ErrorHandling.ReferenceNotSetErrorInfo;
using ErrorInfo_UnresolvedReference = MelteBex.WeltaTro.ErrorHandling.MissingReferenceErrorInfo;

namespace MelteBex.WeltaTro.Adapter.NoMagicMmsJson
{
    /// <summary>
    /// Implements the reader interface so you can read models
    /// from the underlying serialization
    /// </summary>
    public class Reader : ReaderBase
    {
        public override ModelMetadata Metadata => new("NoMagic MMS JSON", (_mmsJson as FileStream)?.Name ?? "", true);

        /// <summary>
        /// Initializes a new instance of the Reader class.
        /// </summary>
        /// <param name="pathToMmsJson">Path to the MMS/Json file that should be read</param>
        public Reader(string pathToMmsJson)
        {
            ModelStore = ModelStoreFactory.GetModelStore();

            _mmsJson = new FileStream(pathToMmsJson, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Initializes a new instance of the Reader class.
        /// </summary>
        /// <param name="mmsJsonStream">Stream to the MMS/Json that should be read</param>
        public Reader(Stream mmsJsonStream)
        {
            ModelStore = ModelStoreFactory.GetModelStore();

            _mmsJson = mmsJsonStream;
        }

        /// <summary>
        /// The first call reads and closes the stream; later calls reuse the loaded repository and
        /// only yield the root again. Because this is an iterator, nothing is read until the result
        /// is enumerated.
        /// </summary>
        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            if (!_isInitialized)
            {
                if (_mmsJson == null)
                {
                    throw new ArgumentNullException(nameof(_mmsJson), "Internal error, no mmsJson to read");
                }

                try
                {
                    _mmsRepository = new MmsRepository();
                    var nestedReadingProgress = _mmsRepository.Initialize(_mmsJson, options);

                    // hand around the nested progress and call the internal read
                    var nestedOptions = new ReadOptions();
                    nestedOptions.CombineWith(options, nestedReadingProgress);
                    this.ReadModel(nestedOptions, nestedReadingProgress);
                }
                finally
                {
                    // The stream is closed even when reading fails, so a failed first read cannot
                    // be retried: _isInitialized stays false and the next call works on a closed
                    // stream.
                    _mmsJson.Close();
                }

                _isInitialized = true;
            }

            var rootIdentifier = _mmsRepository.Root?.GetId();
            // An empty or missing root id yields an empty sequence rather than a null or empty
            // identifier.
            if (string.IsNullOrEmpty(rootIdentifier)) yield break;


            yield return (Identifier)rootIdentifier;
        }

        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            return GetRootIdentifiers(ReadOptions.Default);
        }

        /// <summary>
        /// method to do the actual (internal) reading
        /// </summary>
        private void ReadModel(ReadOptions options, long totalCount)
        {
            // May be null when the repository has no root; objects without an owner are then still
            // reported as errors, but their fallback owner is null and they are skipped as
            // unowned.
            var rootIdentifier = _mmsRepository.Root?.GetId();
            long processedCount = 0;


            //
            // Read main objects
            //
            foreach (var jObject in _mmsRepository.Objects)
            {
                if (string.IsNullOrEmpty(jObject.GetId()))
                {
                    Logger.Warn($"Skipping JObject without Id: {jObject}");
                    continue;
                }

                string magicType = jObject.GetMagicType();
                if (string.IsNullOrEmpty(magicType))
                {
                    Logger.Warn("Skipping JObject '" + jObject.GetId() + "' without magicType");
                    continue;
                }

                var ownerId = ExtractPotentialOwnerId(jObject, rootIdentifier);
                // The root is kept even though it has no owner; every other object needs an owner
                // id, which ExtractPotentialOwnerId has already redirected to the root when the
                // stated owner is missing or unknown.
                if (!string.IsNullOrEmpty(ownerId) || (jObject.GetId() == rootIdentifier))
                {
                    var intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)jObject.GetId());

                    intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag(PropertyMapping.IntermediateDataMagicTypeKey,
                        magicType);

                    AddProperties(intermediateObjectBuilder, jObject);

                    // The root gets no owner reference, so the owner chain ends there.
                    if (jObject.GetId() != rootIdentifier)
                    {
                        ModelStore.AddReference(new IntermediateReference((Identifier)jObject.GetId(),
                            (Identifier)ownerId, "owner"));
                    }

                    ModelStore.AddOrUpdate(intermediateObjectBuilder.ToIntermediateObject());

                    processedCount++;
                    // totalCount is the count returned by the repository initialisation, so
                    // skipped objects mean progress may end below the total.
                    options.ReportProgress(processedCount, totalCount);
                }
                else
                {
                    Logger.Warn($"Skipping JObject '{magicType}' '{jObject.GetId()}' because owner is not present in repository");
                }
            }

            Logger.Info($"Number of objects read: {processedCount}");
        }

        /// <summary>
        /// Get potential owner of jObject gracefully supporting missing owner property on MMS repository root
        /// </summary>
        /// <param name="jObject">The item that is checked</param>
        /// <param name="rootIdentifier">The id of the repository root element.</param>
        /// <returns>Id of owner or null/empty if this jObject should be the new root of the model.</returns>
        private string ExtractPotentialOwnerId(JObject jObject, string rootIdentifier)
        {
            // Objects with a missing or unresolvable owner are reported as errors and re-owned by
            // the root, so they stay in the model instead of being dropped.
            var ownerId = jObject.GetOwnerId();

            if (string.IsNullOrEmpty(ownerId))
            {
                if (jObject.GetId() != rootIdentifier)
                {
                    AddError((Identifier)jObject.GetId(), new ErrorInfo_ReferenceNotSet("owner", "Owner is not set", ErrorCode.Reader));
                    ownerId = rootIdentifier;
                }
                else
                {
                    return ownerId;
                }
            }
            else if (_mmsRepository.GetObject(ownerId) == null)
            {
                // The root may name an owner that is not in the repository, for example when a
                // partial repository is exported; that owner is returned unchanged and no error is
                // added.
                if (jObject.GetId() == rootIdentifier)
                {
                    return ownerId;
                }

                AddError((Identifier)jObject.GetId(), new ErrorInfo_UnresolvedReference(Category.Error, "owner", ownerId));

                // Make root element the owner of otherwise wrong assigned jObjects
                ownerId = rootIdentifier;
            }

            return ownerId;
        }

        /// <summary>
        /// Function to add the properties to the model
        /// </summary>
        /// <param name="intermediateObjectBuilder">
        /// The model object where the property has to be added
        /// </param>
        /// <param name="jObject">
        /// The magic object
        /// </param>
        private static void AddProperties(IntermediateObjectBuilder intermediateObjectBuilder, JObject jObject)
        {
            var jProperties = jObject.Properties();

            foreach (var jProperty in jProperties)
            {
                // Derived properties are skipped and never copied into the model.
                if (jProperty.Name.StartsWith(PropertyMapping.Keys.MagicDerivedPrefix, StringComparison.Ordinal))
                {
                    continue;
                }

                // The checks run in order: a single nested object, a list holding objects, a list
                // of lists holding objects, then everything else as a plain value. A property
                // matching an earlier check is never tested against a later one.
                if (jProperty.Value is JObject jValueObject)
                {
                    // Single reference
                    intermediateObjectBuilder.AddOrUpdateProperty(
                        jProperty.Name,
                        PropertyMapping.ReferenceKey,
                        jValueObject.GetId());
                    continue;
                }

                // Only the object entries are joined by id; any non-object entries in the same
                // list are dropped.
                if (jProperty.Values().OfType<JObject>().Any())
                {
                    // List of references
                    intermediateObjectBuilder.AddOrUpdateProperty(
                        jProperty.Name,
                        PropertyMapping.ReferenceKey,
                        string.Join(PropertyMapping.ListDelimiter, jProperty.Values().OfType<JObject>().Select(val => val.GetId())));
                    continue;
                }
                if (jProperty.Values().OfType<JArray>().Any())
                {
                    // List of lists of references (i.e. in MMS Json case: Objects are nested in nested lists) 
                    // This is used e.g. by UIFolder (list of lists of elements) and UIForm (list of lists of input fields)
                    if (jProperty.Values<JArray>().Any(x => x.Values<JArray>().Any(y => y.Values<JObject>().Any())))
                    {
                        intermediateObjectBuilder.AddOrUpdateProperty(
                            jProperty.Name,
                            PropertyMapping.ReferenceKey,
                            string.Join(PropertyMapping.ListDelimiter,
                                jProperty.Values<JArray>().SelectMany(x => x.Values<JArray>().SelectMany(y => y.Values<JObject>().Select(val => val.GetId())))));
                        continue;
                    }
                }

                // remaining plain attributes
                switch (jProperty.Name)
                {
                    // Name, comment and stereotype values are not copied here.
                    case MagicMmsJsonModel.Keys.Name:
                    case (MagicMmsJsonModel.Keys.Comment):
                    case (MagicMmsJsonModel.Keys.Stereotypes):
                        break;
                    default:
                        // Plain values are stored under ReferenceKey as well, as an invariant
                        // string.
                        intermediateObjectBuilder.AddOrUpdateProperty(
                            jProperty.Name,
                            PropertyMapping.ReferenceKey,
                            jProperty.Value.ToStringInvariant());
                        break;
                }
            }
        }

        // private members and internal logger
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private MmsRepository _mmsRepository;

        /// <summary>
        /// The mms json that will be read when the reader is asked for the root
        /// </summary>
        private readonly Stream _mmsJson;
        /// <summary>
        /// Set only after a read completes, so the repository is built at most once per reader.
        /// </summary>
        private bool _isInitialized = false;
    }
}
