/*
 * Writes model entries to a JSON document and reads them back one entry at a time. Serialize emits
 * a "_umDocument" version and a "_umObject" array with one object per entry. Each object holds the
 * entry's id, element type, meta tags, property bag, tags, owner, references and child ids, and
 * some keys are renamed through the legacy name table. Deserialize walks the JSON tokens and hands
 * one RawReaderParams by reference to the store and element helpers, which fill it in. At each
 * closing object the gathered state becomes a ModelEntry, its recomputed ObjectId is checked and
 * the state is reset. The reader relies on the writer's property order, because the owner and
 * owner group reuse values read before them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.Exceptions;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace MelteBex.WeltaTro.Raw
{
	public class WeltaTroRawSerializer
	{
		#region Legacy-Name-Mappings

		/// <summary>
		/// Maps legacy on-disk names to the in-memory names, e.g. "_umOwner" to "ownerId"; filled
		/// once by the static constructor.
		/// </summary>
		static readonly Dictionary<string, string> old2new = new Dictionary<string, string>();

		/// <summary>
		/// Reverse of old2new, e.g. "ownerId" to "_umOwner"; used when writing meta keys and
		/// property bag names.
		/// </summary>
		static readonly Dictionary<string, string> new2old = new Dictionary<string, string>();

		/// <summary>
		/// Dictionary.Add throws on a repeated key, so each name may appear only once on each side
		/// of the table; pairs such as "guid"/"guid" map to themselves.
		/// </summary>
		static WeltaTroRawSerializer()
		{
			var names = new List<Tuple<string, string>> {
				Tuple.Create("elementType", "_umElementType"),
				Tuple.Create("id", "_umID"),
				Tuple.Create("name", "_umName"),
				Tuple.Create("ownerId", "_umOwner"),
				Tuple.Create("propertyBag", "_umPropertyBag"),
				Tuple.Create("property", "_umProperty"),
				Tuple.Create("references", "_umReference"),
				Tuple.Create("tag", "_umTag"),
				Tuple.Create("target", "_umTgt"),
				Tuple.Create("value", "_umValue"),
				Tuple.Create("guid", "guid"),
				Tuple.Create("noTruncate", "noTruncate"),
				Tuple.Create("notes", "notes"),
				Tuple.Create("imports", "imports"),
				Tuple.Create("baseClass", "baseClass"),
				Tuple.Create("mins", "mins"),
				Tuple.Create("maxs", "maxs")
			};

			foreach(var name in names)
			{
				new2old.Add(name.Item1, name.Item2);
				old2new.Add(name.Item2, name.Item1);
			}
		}

		/// <summary>
		/// Names missing from the table pass through unchanged, so normalizeName("color") returns
		/// "color".
		/// </summary>
		static string normalizeName(string name)
		{
			return old2new.TryGetValue(name, out var res) ? res : name;
		}

		static string denormalizeName(string name)
		{
			return new2old.TryGetValue(name, out var res) ? res : name;
		}

		#endregion

		static readonly ILogger logger = LogManager.CreateLogger<WeltaTroRawSerializer>();

		/// <summary>
		/// Documents older than this version get legacy handling: group-based reference constraints
		/// and tolerated ObjectId mismatches for LostAndFound identifiers.
		/// </summary>
		static readonly RawVersion migrationVersion = RawVersion.FromString("3.0");

		#region serialize

		/// <summary>
		/// Writes all entries in one pass and flushes at the end; the target writer is left open
		/// for the caller.
		/// </summary>
		public static void Serialize(IEnumerable<ModelEntry> entries, StreamWriter target)
		{
			var jw = new JsonTextWriter(target);


			// One indent character per nesting level keeps large documents compact.
			jw.Indentation = 1;
			jw.Formatting = Formatting.Indented;

			jw.WriteStartObject();
			jw.WritePropertyName("_umDocument");
			jw.WriteValue(Version.WeltaTro);
			jw.WritePropertyName("_umObject");
			jw.WriteStartArray();
			foreach(var modelEntry in entries)
			{
				jw.Formatting = Formatting.Indented;
				jw.WriteStartObject();
				jw.WritePropertyName("_umID");
				// The short string form of the id is what constructModelEntry later parses and
				// compares against the recomputed ObjectId.
				jw.WriteValue(modelEntry.ObjectId.ToShortString());
				if(modelEntry.Object != null)
				{
					jw.WritePropertyName("_umElementType");
					jw.WriteValue(modelEntry.Object.Identifier.Id);

					jw.WritePropertyName("_umTag");
					jw.WriteStartArray();
					foreach(var metaInfoKey in modelEntry.Object.MetaInfo.Keys)
					{
						var metaInfoValue = modelEntry.Object.MetaInfo.GetInfoTag(metaInfoKey);

						jw.WriteStartArray();
						// Formatting is switched to None inside each small tuple so a pair such as
						// ["key","value"] stays on one line, and it is restored before the next
						// tuple so each tuple starts on a new line.
						jw.Formatting = Formatting.None;
						jw.WriteValue(denormalizeName(metaInfoKey));
						jw.WriteValue(metaInfoValue);
						jw.WriteEndArray();
						jw.Formatting = Formatting.Indented;
					}

					// Setting None before closing the outer array puts the closing bracket right
					// after the last tuple instead of on its own indented line.
					jw.Formatting = Formatting.None;
					jw.WriteEndArray();

					jw.Formatting = Formatting.Indented;
					jw.WritePropertyName("_umPropertyBag");
					jw.WriteStartArray();
					foreach(var prop in modelEntry.Object.PropertyBag)
					{
						jw.WriteStartArray();
						jw.Formatting = Formatting.None;

						jw.WriteValue(denormalizeName(prop.Namespace));
						jw.WriteValue(denormalizeName(prop.Name));
						jw.WriteValue(prop.Value);

						// The reference is an optional fourth value; the reader takes it only when
						// a fourth value is present.
						if(prop.Reference != null)
						{
							jw.WriteValue(prop.Reference);
						}

						jw.WriteEndArray();
						jw.Formatting = Formatting.Indented;
					}

					jw.Formatting = Formatting.None;
					jw.WriteEndArray();

					// Tags are split by type: plain tags go under "property" as [name, value],
					// extended tags under "tag" as [guid, name, value, baseClass, notes,
					// noTruncate], and each section is omitted when it is empty.
					var tags = modelEntry.Object.Tags.OfType<IntermediateTag>().ToList();
					var tagsExt = modelEntry.Object.Tags.OfType<IntermediateTagExt>().ToList();

					if(tags.Count > 0)
					{
						jw.Formatting = Formatting.Indented;
						jw.WritePropertyName("property");
						jw.WriteStartArray();

						foreach(var tag in tags)
						{
							jw.WriteStartArray();
							jw.Formatting = Formatting.None;

							jw.WriteValue(tag.Name);
							jw.WriteValue(tag.Value);

							jw.WriteEndArray();
							jw.Formatting = Formatting.Indented;
						}
						jw.Formatting = Formatting.None;
						jw.WriteEndArray();
					}

					if(tagsExt.Count > 0)
					{
						jw.Formatting = Formatting.Indented;
						jw.WritePropertyName("tag");
						jw.WriteStartArray();

						foreach(var tag in tagsExt)
						{
							jw.WriteStartArray();
							jw.Formatting = Formatting.None;
							jw.WriteValue(tag.Guid);
							jw.WriteValue(tag.Name);
							jw.WriteValue(tag.Value);
							jw.WriteValue(tag.BaseClass);
							jw.WriteValue(tag.Notes);
							jw.WriteValue(tag.NoTruncate);
							jw.WriteEndArray();
							jw.Formatting = Formatting.Indented;
						}
						jw.Formatting = Formatting.None;
						jw.WriteEndArray();
					}

					jw.Formatting = Formatting.Indented;
				}

				if(modelEntry.OwnerReference != null)
				{
					jw.WritePropertyName("_umOwner");
					jw.WriteValue(modelEntry.OwnerReference.Target.Id);
					// The group enters the ObjectId; it is written when it is not the reader's default.
					if(modelEntry.OwnerReference.GroupName != "owner")
					{
						jw.WritePropertyName("_umOwnerGroup");
						jw.WriteValue(modelEntry.OwnerReference.GroupName);
					}
				}

				// Each reference becomes [targetId, group, constraints], with the constraints
				// written as their integer value so the reader can parse them back with
				// long.TryParse.
				if(modelEntry.References.Length != 0)
				{
					jw.WritePropertyName("_umReferences");
					jw.WriteStartArray();
					foreach(var reference in modelEntry.References)
					{
						jw.WriteStartArray();
						jw.Formatting = Formatting.None;
						jw.WriteValue(reference.Target.Id);
						jw.WriteValue(reference.GroupName);
						jw.WriteValue((int)reference.Constraints);
						jw.WriteEndArray();
						jw.Formatting = Formatting.Indented;
					}
					jw.Formatting = Formatting.None;
					jw.WriteEndArray();
				}

				jw.Formatting = Formatting.None;

				// Child entries are written only as short id strings; the reader collects them
				// into referenceTargets.
				if(modelEntry.Objects.Length > 0)
				{
					jw.Formatting = Formatting.Indented;
					jw.WritePropertyName("_umObject");
					jw.WriteStartArray();
					foreach(var entryId in modelEntry.Objects)
					{
						jw.WriteValue(entryId.ToShortString());
					}
					jw.Formatting = Formatting.None;
					jw.WriteEndArray();
				}

				jw.WriteEndObject();
				jw.Formatting = Formatting.Indented;
			}
			jw.WriteEndArray();
			jw.WriteEndObject();

			// The writer is not disposed, so this Flush is what pushes the buffered JSON into
			// target.
			jw.Flush();
		}

		#endregion

		#region store

		static string valueAsString(JsonReader source)
		{
			return source.Value.ToInvariantString();
		}

		static void storeString(ref RawReaderParams target, JsonTextReader source)
		{
			// Only property names the reader knows are handled; any other string value is dropped.
			// Names are normalized: Serialize writes "_umID" (the entry's ObjectId), "_umElementType"
			// (the element identifier) and "_umOwner".
			switch(normalizeName(target.lastPropertyName))
			{
				case "name":
				case "elementType":
					target.lastIdentifier = valueAsString(source);
					break;
				case "value":
				case "id":
					target.lastName = valueAsString(source);
					break;
				case "ownerId":
					// The source is the element type read earlier from "_umElementType", which
					// Serialize writes before "_umOwner".
					target.ownerId = new IntermediateReference((Identifier)target.lastIdentifier, (Identifier)valueAsString(source), "owner");
					break;
				case "_umOwnerGroup":
					// Keeps source and target from the owner just read and replaces only the
					// group, so "_umOwnerGroup" must follow "_umOwner".
					target.ownerId = new IntermediateReference(target.ownerId.Source, target.ownerId.Target, valueAsString(source));
					break;
				case "_umObject":
					string id = valueAsString(source);
					// Strings under an entry's "_umObject" are child ids; the top-level
					// "_umObject" holds objects, not strings, so it never reaches this case.
					target.referenceTargets.Add(ObjectId.FromShortString(id));
					break;
				case "_umDocument":
					try
					{
						target.meta.Version = RawVersion.FromString(valueAsString(source));
					}
					catch(Exception ex)
					{
						// An unparsable document version falls back to "3.0", which equals
						// migrationVersion, so none of the older-than-3.0 handling applies.
						target.meta.Version = RawVersion.FromString("3.0");
					}
					break;
			}
		}

		/// <summary>
		/// Once any array has been entered, a closing array sets Exit, and mkElement treats Exit
		/// like the default case, choosing the next mode from the last property name.
		/// </summary>
		static void markEndOfObject(ref RawReaderParams target)
		{
			if(target.lastMode != ReadModes.None)
			{
				target.lastMode = ReadModes.Exit;
			}
		}

		/// <summary>
		/// Reads a version from a comment token such as "WeltaTro v2.1/WeltaTro", but only when
		/// meta has no version yet; a later "_umDocument" value still overwrites it.
		/// </summary>
		static void storeVersion(JsonTextReader source, VersionInfo meta)
		{
			var commentText = source.Value.ToString();

			var openingMarkerIndex = commentText.IndexOf("WeltaTro v");
			var closingMarkerIndex = commentText.LastIndexOf("/WeltaTro");
			if(openingMarkerIndex >= 0 && openingMarkerIndex < closingMarkerIndex)
			{
				// The search restarts from openingMarkerIndex so the first "/WeltaTro" after the
				// marker ends the version. For "WeltaTro v2.1/WeltaTro" this gives "2.1".
				closingMarkerIndex = commentText.IndexOf("/WeltaTro", openingMarkerIndex);
				var versionString = commentText.Substring(openingMarkerIndex + "WeltaTro v".Length, closingMarkerIndex - openingMarkerIndex - "WeltaTro v".Length);
				if(meta.Version == null && !String.IsNullOrEmpty(versionString))
				{
					try
					{
						meta.Version = RawVersion.FromString(versionString);
					}
					catch
					{
						logger.LogDebug("Unable to parse Version {Version}", versionString);
					}
				}
			}
		}


		/// <summary>
		/// Runs on every closing object and builds an entry from the state gathered since the last
		/// reset.
		/// </summary>
		static ModelEntry constructModelEntry(ref RawReaderParams target)
		{
			// An empty lastName yields null, so Deserialize yields nothing for that object and the
			// gathered state is kept.
			if(target.lastName == "")
			{
				return null;
			}
			else
			{
				var intermediateObject = new IntermediateObject(
					new MetaInfo(target.keyValuePairList.ToArray()),
					(Identifier)target.lastIdentifier,
					target.elementsList.ToArray(),
					target.tagExtList);

				var storedId = ObjectId.FromShortString(target.lastName);
				var rebuiltEntry = new ModelEntry(intermediateObject, target.referenceTargets.ToArray(), target.objectReferences.ToArray(), target.ownerId, storedId);

				// The ObjectId is recomputed from the rebuilt entry, so a change to its type,
				// owner group or contents shows up here as a mismatch with the stored "_umID".
				var realId = ObjectId.Get(rebuiltEntry);
				if(realId != storedId)
				{
					// A mismatch is tolerated only in documents older than 3.0 whose element type
					// or owner target is listed in LostAndFound; every other mismatch throws.
					if(!(target.meta.Version < migrationVersion
					     && (LostAndFound.Instance.Identifiers.Contains(rebuiltEntry.Object.Identifier)
					         || LostAndFound.Instance.Identifiers.Contains(target.ownerId?.Target ?? (Identifier)""))))
					{
						throw new MalformedModelException($"ObjectId mismatch: {realId} ({realId.ToShortString()}) expected {storedId} ({storedId.ToShortString()}) in: {target.lastIdentifier}");
					}
				}

				// The state is cleared only after a successful build, so the next object starts
				// with empty lists.
				target.Reset();
				return rebuiltEntry;
			}
		}

		#endregion

		#region values

		/// <summary>
		/// Reads scalar tokens up to the closing bracket of the current tuple and consumes that
		/// bracket, so Deserialize never sees the inner EndArray.
		/// </summary>
		static Queue<string> prepareValue(JsonTextReader source)
		{
			Queue<string> values = new Queue<string>();
			// Without this, date-like strings would arrive as DateTime values and be turned back
			// into text in a different form.
			source.DateParseHandling = DateParseHandling.None;
			while(source.Read())
			{
				if(source.TokenType == JsonToken.EndArray)
				{
					break;
				}
				values.Enqueue(source.Value?.ToString());
			}

			return values;
		}

		/// <summary>
		/// A StartArray either reads one tuple in the current mode or, when no tuple mode is
		/// active, chooses the mode from the property that opened the array.
		/// </summary>
		static void mkElement(ref RawReaderParams target, JsonTextReader source)
		{
			Queue<string> values = new Queue<string>();

			switch(target.lastMode)
			{

				case ReadModes.PropertyBag:
					// this is a PropertyBag entry: namespace, name, value

					values = prepareValue(source);

					var ns = values.Dequeue();
					var name = values.Dequeue();
					var value = values.Dequeue();

					// The fourth value, when present, is the property's reference; name and
					// namespace are normalized back from their legacy spellings.
					target.elementsList.Add(IntermediateProperty.Create(normalizeName(name), normalizeName(ns), value, values.Any() ? values.Dequeue() : null));

					break;

				case ReadModes.Property:

					values = prepareValue(source);

					var tagName = values.Dequeue();
					var tagValue = values.Dequeue();

					// Plain tags from "property" go into the same tagExtList as extended tags, and
					// that list becomes the object's tags.
					target.tagExtList.Add(IntermediateTag.Create(tagName, tagValue));
					break;

				case ReadModes.TagExt:

					values = prepareValue(source);

					var guid = values.Dequeue();
					var extName = values.Dequeue();
					var extValue = values.Dequeue();
					var baseClass = values.Dequeue();
					var notes = values.Dequeue();
					bool? noTruncate = null;

					if(values.Any())
					{
						var rawNoTruncate = values.Dequeue();
						var noTruncateText = rawNoTruncate?.ToLower();

						// The comparison ignores case, so a JSON true, read as "True", gives true,
						// and any other text gives false; a missing sixth value leaves null.
						noTruncate = noTruncateText == "true";
					}

					target.tagExtList.Add(IntermediateTagExt.Create(extName, extValue, guid, baseClass, notes, noTruncate));
					break;

				case ReadModes.MetaInformation:

					values = prepareValue(source);

					var metaInfoKey = values.Dequeue();
					var metaInfoValue = values.Dequeue();

					target.keyValuePairList.Add(new KeyValuePair<string, string>(normalizeName(metaInfoKey), metaInfoValue));

					break;

				case ReadModes.References:
					values = prepareValue(source);

					var referenceTarget = values.Dequeue();
					var groupName = values.Dequeue();

					long parsedConstraint = -1;
					if(values.Any())
					{
						var constraint = values.Dequeue();

						// A third value that parses as an integer is cast directly to
						// ReferenceConstraints.
						if(constraint != null && long.TryParse(constraint, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedConstraint))
						{
							target.objectReferences.Add(new IntermediateReference((Identifier)target.lastIdentifier, (Identifier)referenceTarget, groupName, (ReferenceConstraints)parsedConstraint));
						}
					}
					else
					{
						ReferenceConstraints refConstraints = default;
						// Without a stored constraint, documents older than 3.0 derive one from
						// the group: "isUsedBy", "dependsOn" and "derivesFrom" each map to a fixed
						// set, and other groups keep the default.
						if(target.meta.Version < migrationVersion)
						{
							if(groupName == "isUsedBy")
							{
								refConstraints = ReferenceConstraints.NoHarvestingAndNoDependants;
							}
							else if(groupName == "dependsOn")
							{
								refConstraints = ReferenceConstraints.AllConstraints;
							}
							else if(groupName == "derivesFrom")
							{
								refConstraints = ReferenceConstraints.NoDependants;
							}
						}

						if(refConstraints != default)
						{
							target.objectReferences.Add(new IntermediateReference((Identifier)target.lastIdentifier, (Identifier)referenceTarget, groupName, refConstraints));
						}
						else
						{
							target.objectReferences.Add(new IntermediateReference((Identifier)target.lastIdentifier, (Identifier)referenceTarget, groupName));
						}
					}
					break;

				// Covers None, Objects and Exit, so only arrays opened under these six property
				// names switch into a tuple mode.
				default:
					switch(target.lastPropertyName)
					{
						case "_umPropertyBag":
							target.lastMode = ReadModes.PropertyBag;
							break;
						case "property":
							target.lastMode = ReadModes.Property;
							break;
						case "tag":
							target.lastMode = ReadModes.TagExt;
							break;
						case "_umObject":
							target.lastMode = ReadModes.Objects;
							break;
						case "_umTag":
							target.lastMode = ReadModes.MetaInformation;
							break;
						case "_umReferences":
							target.lastMode = ReadModes.References;
							break;
					}
					break;
			}

		}

		#endregion

		/// <summary>
		/// Runs as an iterator, so nothing is read until enumeration starts, and the reader, along
		/// with the source stream it closes, is disposed when enumeration ends or the enumerator is
		/// disposed.
		/// </summary>
		public static IEnumerable<ModelEntry> Deserialize(Stream source, VersionInfo versionInfo)
		{
			using(StreamReader sr = new StreamReader(source, Encoding.UTF8))
			{
				JsonTextReader jr = new JsonTextReader(sr);

				// One state object is shared by all helpers for the whole document; versionInfo is
				// filled in place by the comment and "_umDocument" handling.
				var parameter = new RawReaderParams {meta = versionInfo};

				while(jr.Read())
				{

					var token = jr.TokenType;

					switch(token)
					{
						case JsonToken.String:
							storeString(ref parameter, jr);
							break;
						case JsonToken.StartArray:
							mkElement(ref parameter, jr);
							break;
						case JsonToken.PropertyName:
							parameter.lastPropertyName = valueAsString(jr);
							break;
						case JsonToken.Comment:
							storeVersion(jr, parameter.meta);
							break;
						case JsonToken.StartObject:
							// do nothing!!
							break;
						case JsonToken.EndObject:
							// Entries are yielded as soon as their object closes, so callers see
							// them in document order while the rest of the stream is still unread.
							ModelEntry modelEntry = constructModelEntry(ref parameter);
							if(modelEntry != null)
							{
								yield return modelEntry;
							}
							break;
						case JsonToken.EndArray:
							// Only outer arrays reach this point, because prepareValue consumes
							// the closing bracket of every tuple.
							markEndOfObject(ref parameter);
							break;
					}
				}
				jr.Close();
			}
		}
	}
}
