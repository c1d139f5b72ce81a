/*
 * Collects MDG profile sources from files, folders, raw text and an EA database, then turns them
 * into intermediate UML elements and references inside an IProfileStore. The Add methods only
 * append ProfileSource entries to a list. LoadProfilesIntoStore or LoadProfilesIntoStoreAsync then
 * walks that list under an async lock. Each source is parsed as an MdgFile, and a source whose Id
 * was already loaded is skipped. Each profile, non-abstract stereotype and tagged value becomes a
 * builder-made object linked by IntermediateReference. Sources added after a load call are only
 * read by a later load call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Nito.AsyncEx;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile
{
    public class EaProfileReader
    {
        /// <summary>
        /// Receives every element produced while loading, and also collects the unsupported-image
        /// errors through its Errors collection.
        /// </summary>
        private IProfileStore profileStore;

        private static readonly ILogger logger = LogManager.CreateLogger<EaProfileReader>();

        /// <summary>
        /// Serializes load calls, so two concurrent loads cannot interleave their duplicate checks
        /// against loadedProfiles or their writes to the store.
        /// </summary>
        private readonly AsyncLock profileLock = new AsyncLock();
        /// <summary>
        /// Queued sources in the order they were added. Each ProfileSource is read either from its
        /// FilePath or, when IsFilePathEmpty is true, from its InlineText.
        /// </summary>
        private readonly List<ProfileSource> profileSources = new List<ProfileSource>();
        /// <summary>
        /// Matches a whole opening or closing svg tag: "&lt;", one optional character such as "/",
        /// "svg", then everything up to "&gt;". For example, "&lt;svg
        /// width='9'&gt;&lt;path/&gt;&lt;/svg&gt;" becomes "&lt;path/&gt;".
        /// </summary>
        private static readonly Regex svgTagRegex = new Regex("<.?svg[^>]*>", RegexOptions.Compiled);
        /// <summary>
        /// Header info of every profile file read so far. Its Id values drive the duplicate check
        /// in ReadElementsAsync, where the first source with a given Id wins.
        /// </summary>
        private List<MdgInfo> loadedProfiles = new List<MdgInfo>();

        /// <summary>
        /// Queues the embedded LocalizedStringOne resource first, so every reader instance starts
        /// with that source already in the list.
        /// </summary>
        public EaProfileReader(IProfileStore store)
        {
            this.profileStore = store;

            this.AddMdgTechnology(global::MelteBex.WeltaTro.Adapter.ReadEaProfile.Properties.Resources.LocalizedStringOne);
        }

        public void AddMdgTechnologyFolder(string mdgTechnologyPath)
        {
            try
            {
                // GetAttributes throws for a missing path. The catch below turns that into a
                // warning, and no sources are added. A path that names a plain file passes the
                // check but adds nothing.
                FileAttributes attributes = File.GetAttributes(mdgTechnologyPath);
                if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // Directory.GetFiles without a search option looks only in the top folder, so
                    // XML files in subfolders are not picked up.
                    var profileFiles = Directory.GetFiles(mdgTechnologyPath, "*.xml");
                    foreach (var profileFile in profileFiles)
                    {
                        this.profileSources.Add(new ProfileSource(profileFile));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Failed to read profile files from the path: {Path}", mdgTechnologyPath);
            }
        }
        /// <summary>
        /// Passes the string unchanged to ProfileSource; whether it is later loaded as a path or as
        /// inline text depends on that object's IsFilePathEmpty.
        /// </summary>
        public void AddMdgTechnology(string filePathOrContent)
        {
            this.profileSources.Add(new ProfileSource(filePathOrContent));
        }
        /// <summary>
        /// Each read of this property creates a new GUID, and every "$UUID$" in the resource is
        /// replaced by that same GUID, so two reads give texts that differ in that token.
        /// </summary>
        private static string DefaultProfileWithUniqueId => Properties.Resources.LocalizedStringTwo.Replace("$UUID$", Guid.NewGuid().ToString());

        /// <summary>
        /// Queues the resource text twice, then the zipped blobs of t_document rows whose
        /// ValidationResult is 'EADLL', then every non-empty taggedvalue of t_root. All of these
        /// become inline sources, in that order.
        /// </summary>
        public void AddEAInternalProfiles(IEaDbReader eaReader)
        {
            this.AddMdgTechnology(Properties.Resources.LocalizedStringTwo);
            this.AddMdgTechnology(DefaultProfileWithUniqueId);

            string query1 = "SELECT * FROM t_document where ValidationResult = 'EADLL'";
            eaReader.SqlFactory.ExecuteQueryReadingFunc(query1, record =>
            {
                int binaryData_index = record.GetOrdinal("BinaryData");

                if (!record.IsDBNull(binaryData_index))
                {
                    // The blob is read as bytes and treated as a zip archive. Each archive entry
                    // becomes one inline source.
                    var rawValues = eaReader.ReadBinaryDataRaw(record, binaryData_index);

                    // ReadZipEntries is lazy, so the archive is opened and each entry is read only
                    // while this loop pulls it, inside the record callback.
                    foreach (var rawValue in this.ReadZipEntries(rawValues))
                    {
                        this.profileSources.Add(new ProfileSource(rawValue));
                    }
                }
            });

            string query2 = "select taggedvalue FROM t_root where taggedvalue is not null";

            eaReader.SqlFactory.ExecuteQueryReadingFunc(query2, record =>
            {
                // The SQL already excludes nulls. This check also drops values whose string form
                // is empty.
                string rawValue = record["taggedvalue"].ToInvariantString();

                if (!string.IsNullOrEmpty(rawValue))
                {
                    this.profileSources.Add(new ProfileSource(rawValue));
                }
            });
        }

        /// <summary>
        /// Async counterpart of AddEAInternalProfiles. It queues the same sources in the same
        /// order, reading zip entries through ReadZipEntriesAsync.
        /// </summary>
        public async Task AddEAInternalProfilesAsync(IEaDbReader eaReader)
        {
            this.AddMdgTechnology(Properties.Resources.LocalizedStringTwo);
            this.AddMdgTechnology(DefaultProfileWithUniqueId);

            string query1 = "SELECT * FROM t_document where ValidationResult = 'EADLL'";
            await eaReader.SqlFactory.ExecuteQueryReadingFuncAsync(query1, async (record) =>
            {
                int binaryData_index = record.GetOrdinal("BinaryData");

                if (!record.IsDBNull(binaryData_index))
                {
                    var rawValues = eaReader.ReadBinaryDataRaw(record, binaryData_index);

                    await foreach (var rawValue in this.ReadZipEntriesAsync(rawValues))
                    {
                        this.profileSources.Add(new ProfileSource(rawValue));
                    }
                }
            });

            string query2 = "select taggedvalue FROM t_root where taggedvalue is not null";

            await eaReader.SqlFactory.ExecuteQueryReadingFuncAsync(query2, record =>
            {
                string rawValue = record["taggedvalue"].ToInvariantString();

                if (!string.IsNullOrEmpty(rawValue))
                {
                    this.profileSources.Add(new ProfileSource(rawValue));
                }
            });
        }

        public void LoadProfilesIntoStore()
        {
            // AsyncContext.Run executes the async load on a single-threaded context and blocks
            // until it completes. Synchronous callers can therefore load without relying on their
            // own synchronization context.
            AsyncContext.Run(() => this.LoadProfilesIntoStoreAsync());
        }


        public async Task LoadProfilesIntoStoreAsync()
        {
            using (await this.profileLock.LockAsync().ConfigureAwait(false))
            {
                // Ordering by a bool descending puts inline sources (true) ahead of file sources
                // (false). The sort is stable, so add order is kept inside each group. Because the
                // first Id wins, a database or inline profile with Id X shadows a folder file that
                // also has Id X.
                foreach (var profile in this.profileSources.OrderByDescending(x => x.IsFilePathEmpty))
                {
                    // Sources are awaited one at a time, so each duplicate check sees the profiles
                    // recorded by earlier sources.
                    await this.AddProfilesAndTagsToStoreAsync(profile).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Logs and swallows any failure of one source, so the remaining sources still load.
        /// Elements are created lazily while the loop below enumerates them. An exception in the
        /// middle can therefore leave part of a profile already in the store, and its Id is already
        /// recorded, so a later load skips that Id.
        /// </summary>
        private async Task AddProfilesAndTagsToStoreAsync(ProfileSource profile)
        {
            try
            {
                IEnumerable<IIntermediateElement> elements = await this.ReadElementsAsync(profile).ConfigureAwait(false);

                foreach (IIntermediateElement element in elements)
                {
                    this.profileStore.AddElement(element);
                }
            }
            catch (Exception ex)
            {
                // For inline sources the log shows the text itself; otherwise it shows the path.
                var fileName = profile.IsFilePathEmpty ? profile.InlineText : profile.FilePath;
                logger.LogError(ex, "Error reading profile: " + fileName);
                logger.LogDebug(profile.InlineText);
            }
        }

        /// <summary>
        /// Loads only the header first (includeProfiles: false), so Id and Version are known before
        /// any profile content is parsed. A duplicate Id returns an empty sequence, and
        /// LoadProfileContent is not called for it.
        /// </summary>
        internal async Task<IEnumerable<IIntermediateElement>> ReadElementsAsync(ProfileSource profile)
        {
            var file = new MdgFile();

            await file.LoadAsync(profile.IsFilePathEmpty ? profile.InlineText : profile.FilePath, includeProfiles: false).ConfigureAwait(false);

            // Only the Id is compared. The version is just logged, so a later source with a higher
            // version is still skipped.
            MdgInfo loadedProfile = this.loadedProfiles.FirstOrDefault(x => x.Id == file.Id);

            if (loadedProfile != null)
            {
                logger.LogWarning($"Profile {loadedProfile.Id} already added with version {loadedProfile.Version}, skipping duplicate with version {file.Version}");
                return Enumerable.Empty<IIntermediateElement>();
            }

            file.LoadProfileContent();

            logger.LogDebug($"Read Uml Profile '{file.Id}' Version: '{file.Version}' {(profile.IsFilePathEmpty ? "Empty File" : "")}");

            // The file is recorded before any element is produced, because the returned sequence
            // is lazy and runs later in the caller's loop.
            this.loadedProfiles.Add(file);

            // Distinct applies the elements' default equality and, like CreateProfileElements,
            // runs only when the caller enumerates.
            return this.CreateProfileElements(file).Distinct();
        }

        /// <summary>
        /// Iterator that yields the profile object first. For each non-abstract stereotype it then
        /// yields each tagged value object with its reference, the stereotype's references and,
        /// last, the stereotype's tag definition object. Yielding that object last lets
        /// CreateTagDefinitionReferences add its tags beforehand.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateProfileElements(MdgFile file)
        {
            // Separates AppliesTo entries; for example, ["Class", "Interface"] becomes "Class
            // Interface".
            const char WhiteSpace = ' ';

            foreach (MdgProfile umlProfile in file.Profiles)
            {
                string profileId = string.Concat(StringResources.LookupString(13881), umlProfile.Name, StringResources.LookupString(13871));

                var profileBuilder = EaProfileReader.CreateElementBuilder(
                    Identifier.Create(profileId),
                    AllUmlTypes.Profile,
                    StringResources.LookupString(13829),
                    umlProfile.Name);

                profileBuilder.AddOrUpdateProperty(StringResources.LookupString(13869), StringResources.LookupString(14303), umlProfile.Notes, null);
                profileBuilder.AddOrUpdateProperty(StringResources.LookupString(13938), StringResources.LookupString(13934), StringResources.LookupString(13854), null);
                profileBuilder.AddOrUpdateProperty(StringResources.LookupString(13873), StringResources.LookupString(13934), umlProfile.Id, null);

                yield return profileBuilder.ToIntermediateObject();

                // Abstract stereotypes produce no tag definition, no tagged value objects and no
                // references.
                foreach (var us in umlProfile.Stereotypes.Where(x => !x.IsAbstract))
                {
                    // The identifier is built from FqName, while the display name given to the
                    // builder is the short Name.
                    string stereotypeId = string.Concat(StringResources.LookupString(13881), us.FqName, StringResources.LookupString(13871));

                    var tagDef = EaProfileReader.CreateElementBuilder(
                        Identifier.Create(stereotypeId),
                        AllUmlTypes.AstahTagDefinition,
                        StringResources.LookupString(12535),
                        us.Name);

                    var stereotypeElement = us.StereotypeElement;

                    tagDef.AddOrUpdateProperty(StringResources.LookupString(13869), StringResources.LookupString(14303), stereotypeElement.GetAttributeValue(StringResources.LookupString(12493)), null);
                    tagDef.AddOrUpdateTag(StringResources.LookupString(14136), stereotypeElement.GetAttributeValue(StringResources.LookupString(12484)));
                    tagDef.AddOrUpdateTag(StringResources.LookupString(14242), stereotypeElement.GetAttributeValue(StringResources.LookupString(14145)));
                    tagDef.AddOrUpdateTag(StringResources.LookupString(14328), stereotypeElement.GetAttributeValue(StringResources.LookupString(14213)));
                    tagDef.AddOrUpdateTag(StringResources.LookupString(12398), stereotypeElement.GetAttributeValue(StringResources.LookupString(12758)));
                    tagDef.AddOrUpdateTag(StringResources.LookupString(14189), stereotypeElement.GetAttributeValue(StringResources.LookupString(14132)));
                    tagDef.AddOrUpdateTag(StringResources.LookupString(12463), stereotypeElement.GetAttributeValue(StringResources.LookupString(12413)));
                    tagDef.AddOrUpdateProperty(StringResources.LookupString(14219), StringResources.LookupString(13934), stereotypeElement.GetAttributeValue(StringResources.LookupString(14261)), null);
                    tagDef.AddOrUpdateProperty(StringResources.LookupString(14153), StringResources.LookupString(13934), us.FqName, null);
                    tagDef.AddOrUpdateProperty(UmlNames.TagDefinition.AppliesTo, StringResources.LookupString(13934), string.Join(WhiteSpace, us.AppliesTo), null);
                    tagDef.AddOrUpdateProperty(StringResources.LookupString(13938), StringResources.LookupString(13934), StringResources.LookupString(13854), null);
                    tagDef.AddOrUpdateProperty(StringResources.LookupString(14271), StringResources.LookupString(14303), StringResources.LookupString(13854), null);
                    tagDef.AddOrUpdateProperty(StringResources.LookupString(14323), StringResources.LookupString(14303), string.Empty, null);
                    tagDef.AddOrUpdateProperty(StringResources.LookupString(14297), StringResources.LookupString(14303), StringResources.LookupString(13854), null);

                    // The image is optional. SVG content is stored without its svg wrapper tags.
                    // Any other type is logged and recorded as an error under the stereotype id,
                    // and the stereotype itself is still emitted.
                    XElement imageElement = stereotypeElement.Element(StringResources.LookupString(12512));
                    if (imageElement != null)
                    {
                        string elementType = imageElement.GetAttributeValue(StringResources.LookupString(12768));
                        if (elementType == UmlNames.Values.SVG)
                        {
                            string imageValue = EaProfileReader.svgTagRegex.Replace(imageElement.Value, string.Empty);
                            tagDef.AddOrUpdateTag(UmlNames.TagDefinition.SymbolSVG, imageValue);
                        }
                        else
                        {
                            UnsupportedStereotypeImageErrorInfo error = new UnsupportedStereotypeImageErrorInfo(us.FqName, elementType);
                            logger.LogWarning(error.ToString());
                            this.profileStore.Errors.Add((Identifier)stereotypeId, error);
                        }
                    }

                    foreach (XElement tv in us.TaggedValues)
                    {
                        string tagName = tv.GetAttributeValue(StringResources.LookupString(13197));
                        string tagComment = tv.GetAttributeValue(StringResources.LookupString(13238));

                        // Fills type, description, default and values from the tagged value's
                        // attributes first, then from matching profile rows and then from file
                        // rows.
                        EaProfileReader.ResolveTaggedValueDetails(tv, umlProfile, file, us.Name, out string type, out string description, out string defaultValue, out string values);

                        // The same FqName and tag name always give the same valuesName, and so the
                        // same valueId.
                        var valuesName = string.Format(StringResources.LookupString(13188), us.FqName, tagName);
                        var valueId = string.Format(StringResources.LookupString(13212), valuesName);

                        var tagDefValue = EaProfileReader.CreateElementBuilder(
                            Identifier.Create(valueId),
                            AllUmlTypes.AstahTagDefinitionValue,
                            StringResources.LookupString(13296),
                            tagName);

                        tagDefValue.AddOrUpdateTag(StringResources.LookupString(13285), tagComment);
                        tagDefValue.AddOrUpdateTag(StringResources.LookupString(12583), type);
                        tagDefValue.AddOrUpdateTag(StringResources.LookupString(12908), values);
                        tagDefValue.AddOrUpdateTag(StringResources.LookupString(13041), valuesName);
                        tagDefValue.AddOrUpdateProperty(StringResources.LookupString(12888), StringResources.LookupString(14303), defaultValue, null);
                        tagDefValue.AddOrUpdateProperty(StringResources.LookupString(13869), StringResources.LookupString(14303), description, null);
                        tagDefValue.AddOrUpdateProperty(StringResources.LookupString(13274), StringResources.LookupString(14303), StringResources.LookupString(13854), null);
                        tagDefValue.AddOrUpdateProperty(StringResources.LookupString(12558), StringResources.LookupString(14303), StringResources.LookupString(13854), null);
                        tagDefValue.AddOrUpdateProperty(StringResources.LookupString(13251), StringResources.LookupString(13934), StringResources.LookupString(13296), null);

                        // Takes the grandparent of the tagged value element as the stereotype
                        // element. If either parent is missing, this throws, and
                        // AddProfilesAndTagsToStoreAsync logs the error.
                        XElement stereotypeContainer = tv.Parent.Parent;

                        // Uses the nearest ancestor with the looked-up name. If there is none,
                        // ownerName is null and the interpolation below writes it as empty text.
                        string ownerName = stereotypeContainer
                            .Ancestors(StringResources.LookupString(13235))
                            .FirstOrDefault()
                            ?.Element(StringResources.LookupString(13869))
                            ?.GetAttributeValue(StringResources.LookupString(13197));

                        string separator = StringResources.LookupString(13222);
                        // With ownerName "P", stereotype name "S", tag name "T" and separator "|",
                        // this gives "P|S|T". Without an owner it gives "|S|T".
                        string qualifiedTagName = $"{ownerName}{separator}{stereotypeContainer.GetAttributeValue(StringResources.LookupString(13197))}{separator}{tagName}";

                        var tagValueEntry = TaggedValueGuidPrefix.CreateEntry(qualifiedTagName, valuesName);
                        tagDefValue.AddOrUpdateTag(StringResources.LookupString(13221), tagValueEntry);

                        // The value object is followed by a reference from it to the stereotype's
                        // tag definition.
                        yield return tagDefValue.ToIntermediateObject();
                        yield return new IntermediateReference(tagDefValue.Identifier, tagDef.Identifier, StringResources.LookupString(13126));
                    }

                    // Two references from the tag definition to the profile, which differ only in
                    // their kind string.
                    var profileReference = new IntermediateReference(tagDef.Identifier, profileBuilder.Identifier, StringResources.LookupString(13829));
                    var ownerReference = new IntermediateReference(tagDef.Identifier, profileBuilder.Identifier, StringResources.LookupString(13126));

                    yield return profileReference;
                    yield return ownerReference;
                    // Links to an identifier cast from FqName. This method creates no element with
                    // that identifier.
                    yield return new IntermediateReference(tagDef.Identifier, (Identifier)us.FqName, StringResources.LookupString(13120));

                    // Must run before ToIntermediateObject below. Enumerating it writes the
                    // GenerateList and Notation tags into the builder.
                    foreach (var reference in EaProfileReader.CreateTagDefinitionReferences(tagDef))
                    {
                        yield return reference;
                    }

                    yield return tagDef.ToIntermediateObject();
                }
            }
        }

        /// <summary>
        /// Shared setup for every built element: UML type, qualified-name info tag, a second info
        /// tag and the created-by-conversion flag. It also sets the Name property, public
        /// visibility and two empty properties. Callers add their own properties afterwards.
        /// </summary>
        private static IntermediateObjectBuilder CreateElementBuilder(Identifier identifier,
                                                     AllUmlTypes type,
                                                     string qualifiedName,
                                                     string name)
        {
            var metainfo = new MetaInfoBuilder();
            metainfo.SetUmlType(type);
            metainfo.AddOrUpdateInfoTag(UmlNames.Tags.QualifiedName, qualifiedName);
            metainfo.AddOrUpdateInfoTag(StringResources.LookupString(13963), StringResources.LookupString(13988));
            metainfo.SetCreatedByConversion();

            var builder = new IntermediateObjectBuilder(metainfo, identifier);
            builder.AddOrUpdateProperty(UmlNames.Properties.Name, UmlNames.Values.String, name, null);
            builder.AddOrUpdateProperty(StringResources.LookupString(13977), UmlNames.Values.String, string.Empty, null);
            builder.AddOrUpdateProperty(StringResources.LookupString(14056), UmlNames.Values.String, VisibilityKinds.Public.ToInvariantString(), null);
            builder.AddOrUpdateProperty(StringResources.LookupString(14073), StringResources.LookupString(14051), string.Empty, null);

            return builder;
        }

        /// <summary>
        /// Iterator, so the two tag updates run only when the caller enumerates it, before the
        /// first reference is handed out. GenerateList is copied from the TaggedValue property's
        /// GenerateList entry, defaulting to empty. Notation is rewritten with its current value or
        /// empty, so the tag always exists afterwards.
        /// </summary>
        private static IEnumerable<IntermediateReference> CreateTagDefinitionReferences(IntermediateObjectBuilder builder)
        {
            builder.AddOrUpdateTag(UmlNames.TagDefinition.GenerateList,
                                   builder.GetPropertyValue(UmlNames.Properties.TaggedValue,
                                                            UmlNames.Tags.GenerateList,
                                                            string.Empty));

            builder.AddOrUpdateTag(UmlNames.Tags.Notation, builder.GetTagValue(UmlNames.Tags.Notation, string.Empty));

            yield return new IntermediateReference(builder.Identifier,
                                                   (Identifier)UmlNames.Collections.TagDefinition,
                                                   "Collection");

            yield return new IntermediateReference(builder.Identifier,
                                                   (Identifier)UmlNames.Collections.TagDefinition,
                                                   "TD Representing a Tagged Value");
        }

        /// <summary>
        /// The four out values come first from the element's own attributes. Only when type is
        /// still empty are rows with the same tag name consulted, profile rows before file rows.
        /// </summary>
        private static void ResolveTaggedValueDetails(XElement tv, MdgProfile profile, MdgFile file, string elementName, out string type, out string description, out string defaultValue, out string values)
        {
            string tagName = tv.GetAttributeValue(UmlNames.Tags.Name);
            type = tv.GetAttributeValue("type");
            description = tv.GetAttributeValue("description");
            defaultValue = tv.GetAttributeValue("default");
            values = tv.GetAttributeValue(UmlNames.Tags.Values);

            List<TaggedValueRow> taggedValues;

            // check profile-local TaggedValues 
            if (string.IsNullOrEmpty(type))
            {
                taggedValues = profile.TaggedValueRows
                    .Where(x => x.Name == tagName)
                    .ToList();

                EaProfileReader.ApplyTaggedValueRow(elementName, taggedValues, ref type, ref description, ref defaultValue, ref values);
            }

            // check global TaggedValues
            if (string.IsNullOrEmpty(type))
            {
                taggedValues = file.TaggedValueRows
                    .Where(x => x.Name == tagName)
                    .ToList();

                EaProfileReader.ApplyTaggedValueRow(elementName, taggedValues, ref type, ref description, ref defaultValue, ref values);
            }
        }

        /// <summary>
        /// Picks the first row whose Stereotypes contains the element name, or else the first row
        /// with no stereotypes. The type is always taken from that row, while the other three only
        /// fill blanks. For example, attribute description "A" with row description "B" keeps "A",
        /// and an empty default with row default "1" becomes "1". A matched row with an empty Type
        /// still leaves type empty, which lets the file-level lookup run.
        /// </summary>
        private static void ApplyTaggedValueRow(string elementName, List<TaggedValueRow> taggedValueRows, ref string type, ref string description, ref string defaultValue, ref string values)
        {
            var matchingRow =
                taggedValueRows.FirstOrDefault(x => x.Stereotypes.Contains(elementName)) ??
                taggedValueRows.FirstOrDefault(x => x.Stereotypes.Length == 0);

            if (matchingRow != null)
            {
                type = matchingRow.Type;

                if (string.IsNullOrEmpty(description))
                {
                    description = matchingRow.Description;
                }

                if (string.IsNullOrEmpty(defaultValue))
                {
                    defaultValue = matchingRow.Default;
                }

                if (string.IsNullOrEmpty(values))
                {
                    values = matchingRow.Values;
                }
            }
        }

        /// <summary>
        /// Lazy iterator. The archive and its stream stay open until enumeration finishes or the
        /// consumer stops. Entries are decoded as UTF-16 little-endian unless a byte order mark
        /// tells the StreamReader otherwise.
        /// </summary>
        private IEnumerable<string> ReadZipEntries(byte[] content)
        {
            using (MemoryStream memoryStream = new MemoryStream(content))
            using (ZipArchive archive = new ZipArchive(memoryStream))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    using (var stream = entry.Open())
                    using (var reader = new StreamReader(stream, System.Text.Encoding.Unicode))
                    {
                        yield return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Async counterpart of ReadZipEntries, with the same laziness and decoding. Each entry's
        /// text is awaited through ReadToEndAsync.
        /// </summary>
        private async IAsyncEnumerable<string> ReadZipEntriesAsync(byte[] content)
        {
            using (MemoryStream memoryStream = new MemoryStream(content))
            using (ZipArchive archive = new ZipArchive(memoryStream))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    using (var stream = entry.Open())
                    using (var reader = new StreamReader(stream, System.Text.Encoding.Unicode))
                    {
                        yield return await reader.ReadToEndAsync();
                    }
                }
            }
        }

    }
}
