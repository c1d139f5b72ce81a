#region

using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;

#endregion

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// Read-only view of an intermediate object with no setters. Property and tag lookups take a
/// default for missing entries instead of requiring callers to check first.
/// </summary>
public interface IReadOnlyIntermediateObject
{
    /// <summary>
    ///     the repository specific Identifier of this Node
    /// </summary>
    Identifier Identifier { get; }

    /// <summary>
    ///     Gets the type of the model.
    /// </summary>
    /// <value>
    ///     The type of the model.
    /// </value>
    ModelType ModelType { get; }

    /// <summary>
    ///     Gets the read-only meta information.
    /// </summary>
    /// <value>
    ///     The meta information.
    /// </value>
    IReadOnlyMetaInfo MetaInfo { get; }
    
    /// <summary>
    ///     Gets the property bag.
    /// </summary>
    /// <value>
    ///     The property bag.
    /// </value>
    IEnumerable<IntermediateProperty> PropertyBag { get; }

    /// <summary>
    ///     Gets the tags.
    /// </summary>
    /// <value>
    ///     The tags.
    /// </value>
    IEnumerable<IIntermediateTag> Tags { get; }

    /// <summary>
    /// Gets the property with the specified name and the specified namespace or empty default value with the specified default value if it does not exist.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="namespace">The namespace.</param>
    /// <returns></returns>
    IntermediateProperty GetProperty(string name, string @namespace);

    /// <summary>
    /// Gets the value of the property with the specified name and the specified namespace or the specified default value if it does not exist.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="namespace">The namespace.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    string GetPropertyValue(string name, string @namespace, string defaultValue = null);
    /// <summary>
    ///     Gets the MetaInfo Tag with the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>
    ///     The specified name.
    /// </returns>
    IIntermediateTag GetTag(string name);

    /// <summary>
    ///     Gets a Tag with the specified id.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="id">The id.</param>
    /// <returns></returns>
    IIntermediateTag GetTagById(string name, string id);

    /// <summary>
    ///     Gets the value of the Tag.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    string GetTagValue(string name, string defaultValue = null);

    /// <summary>
    ///     Gets the tag with the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns></returns>
    IEnumerable<IIntermediateTag> GetTags(string name);
}
