/*
 * Loads a table that pairs GUID prefixes with qualified names and serves lookups in both
 * directions from two static dictionaries. The static constructor reads the embedded resource
 * first, then a TaggedValueMap.txt in the application base directory if one exists. Entries from
 * the file overwrite embedded entries with the same key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Properties;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro
{
	internal class TaggedValueMap
	{
		private static readonly ILogger _logger = LogManager.CreateLogger<TaggedValueMap>();

		/// <summary>
		/// Both maps ignore case in their keys and are written only by LoadFromString, which keeps
		/// them in step line by line.
		/// </summary>
		private static readonly Dictionary<string, string> _fqNameToGuidPrefix = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, string> _guidPrefixToFqName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Gets all prefix-to-qualified name mappings from the loaded registry.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, string>> PrefixAndQualifiedNames => _guidPrefixToFqName.Select(it => it);

		static TaggedValueMap()
		{
			try
			{
				// If this load throws, only a warning is logged, and the file load below still
				// runs.
				LoadFromString(Resources.TaggedValueMap);
			}
			catch
			{
				_logger.LogWarning("Could not load TaggedValueMap from embedded resource.");
			}
			try
			{
				// The base directory holds the application's files, also when a shared host
				// starts the program.
				var appDir = AppContext.BaseDirectory;
				var path = Path.Combine(appDir, "TaggedValueMap.txt");
				if (File.Exists(path))
				{
					LoadFromFile(path);
				}
				var count = _guidPrefixToFqName.Count;
			}
#pragma warning disable CA1031
			catch (Exception e)
			{
				_logger.LogWarning(e, "Exception on loading TaggedValueMap.txt attempt.");
			}
#pragma warning restore CA1031
		}

		public static void LoadFromString(string taggedValueMap)
		{
			// Each kept line is "prefix#name", for example "ABC123#Pkg::Tv". Lines starting with
			// '#' are skipped, as are lines with no '#'. Any text after a second '#' is ignored.
			var split = taggedValueMap.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (var line in split.Where(line => !line.StartsWith("#", StringComparison.Ordinal)))
			{
				var lineSplit = line.Split('#');
				if (lineSplit.Length < 2)
				{
					continue;
				}
				// Indexer assignment means a repeated key takes the value from the later line.
				_fqNameToGuidPrefix[lineSplit[1]] = lineSplit[0];
				_guidPrefixToFqName[lineSplit[0]] = lineSplit[1];
			}
		}

		public static void LoadFromFile(string filePath)
		{
			try
			{
				_logger.LogInformation("Trying to load TaggedValueMap from {FilePath}.", filePath);
				var taggedValueMap = File.ReadAllText(filePath);
				LoadFromString(taggedValueMap);
			}
#pragma warning disable CA1031
			catch (Exception e)
			{
				// Any read or parse failure is logged at debug level, and entries already loaded
				// are kept.
				_logger.LogDebug(e, "Some unhandled exception was thrown while trying to load the tagged value map from file {FilePath}. This file may be incorrectly formatted.", filePath);
			}
#pragma warning restore CA1031
		}

		/// <summary>
		/// Gets the 6-char guid prefix for a specified model element qualified name.
		/// </summary>
		/// <param name="qualifiedName">The fully qualified name of the tagged value candidate.</param>
		/// <returns>The hex prefix of 6 characters</returns>
		public static string GuidPrefix(string qualifiedName)
		{
			string guidPrefix = null;
			// Names under the dynamic properties root always return null, so GetPrefix falls back
			// to generating the prefix.
			if (!qualifiedName.StartsWith(WeltaTroQualifiedNames.DynamicProperties, StringComparison.Ordinal))
			{
				_fqNameToGuidPrefix.TryGetValue(qualifiedName, out guidPrefix);
			}
			return guidPrefix;
		}
		
		public static string QualifiedName(string guidPrefix)
		{
			_guidPrefixToFqName.TryGetValue(guidPrefix, out var name);
			return name;
		}
	}
}
