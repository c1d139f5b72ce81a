/*
 * Turns one intermediate object into output elements by rebuilding its properties from the
 * matching model object, which is read through a facade over the source repository. Objects tagged
 * as surrogate or virtual, objects with no model object, and objects whose "My"-prefixed SysML
 * type differs from the model object's class name produce nothing. For value definitions, the
 * source value is copied unless it is absent or derived, in which case a getter looked up by
 * property name reads it from the model object. Reference definitions are always read from the
 * model object. SetValue flattens each value into strings before storing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.SysML2;

using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.SysML2;

public partial class FromSysMLConverter : ConverterBase
{
    private static readonly ILogger Logger = LogManager.CreateLogger<FromSysMLConverter>();
    private IWeltaTroFacade _myUmlfacade;

    /// <summary>
    /// Defaults to true. When it is true, both error helpers follow their recording or logging with
    /// DebugElementException.ThrowInDebug.
    /// </summary>
    internal bool ThrowImediatelyOnErrors = true;

    public FromSysMLConverter(IModelView sourceRepository) : base(sourceRepository)
    {
        _myUmlfacade = WeltaTroFacadeFactory.CreateFacade(sourceRepository, false);

        // These options are set on the static accessor, so they are shared by every converter
        // instance. GetValueForRole depends on them to find getters by definition name.
        PropertyEnumerableAccessor.Options.CaseInsensitive = true;
        PropertyEnumerableAccessor.Options.SafeMode = true;
        
        PropertyEnumerableAccessor.InitializeAssemblyAsync(typeof(MySysMLElement).Assembly, [typeof(MySysMLElement).Namespace]);
    }

    public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
    {
        return ConvertSysMLTypeToMyUmlType(intermediateObject);
    }

    private IEnumerable<IIntermediateElement> ConvertSysMLTypeToMyUmlType(IIntermediateObject intermediateObject)
    {
        // String == is an ordinal comparison with bool.TrueString ("True"), so a tag of "true" or
        // " True" does not skip the object.
        if (intermediateObject.MetaInfo.GetInfoTag(PropertyFlagNames.SurrogateFlag) == bool.TrueString)
        {
            return [];
        }

        if (intermediateObject.MetaInfo.GetInfoTag(PropertyFlagNames.VirtualFlag) == bool.TrueString)
        {
            return [];
        }
        
        var modelObject = _myUmlfacade.GetModelObject(intermediateObject.Identifier);
        if (modelObject == null)
        {
            return [];
        }
        
        var facadeType = modelObject.GetType();
        var elementType = intermediateObject.GetSysMLTypeString();

        // For example, an element type "PartUsage" passes only when the facade object's runtime
        // class is named "MyPartUsage".
        if ("My" + elementType != facadeType.Name)
        {
            // The named argument e binds this call to the overload that logs, not to the one that
            // calls AddError.
            AddErrorElementException(intermediateObject.Identifier, intermediateObject.MetaInfo, $" The element type '{elementType}' does not match the type of the element class '{facadeType.Name}'", e: null);
            return [];
        }

        var builder = new IntermediateObjectBuilder(intermediateObject.MetaInfo.ToBuilder(), intermediateObject.Identifier);

        object? valueForRoleCandidates = null;
        var valuePropertyDefinitions = ModelTypeDefinitions.SysML.GetPropertyDefinitions(elementType, false);
        foreach (var valuePropertyDefinition in valuePropertyDefinitions)
        {
            var sourceProperty = intermediateObject.GetProperty(valuePropertyDefinition.Name, valuePropertyDefinition.Namespace);
            // A null Name means the source has no such property. Derived values are always taken
            // from the model object, even when the source holds a value.
            if (sourceProperty.Name == null || valuePropertyDefinition.Constraints.IsDerived)
            {
                valueForRoleCandidates = GetValueForRole(valuePropertyDefinition.Name, facadeType, modelObject);
                SetValue(builder, valuePropertyDefinition.Name, valueForRoleCandidates);
            }
            else
            {
                SetValue(builder, valuePropertyDefinition.Name, sourceProperty.Value);
            }
        }

        var referencePropertyDefinitions = ModelTypeDefinitions.SysML.GetReferenceDefinitions(elementType);
        foreach (var referencePropertyDefinition in referencePropertyDefinitions)
        {
            var valueForRole = GetValueForRole(referencePropertyDefinition.Name, facadeType, modelObject);
            SetValue(builder, referencePropertyDefinition.Name, valueForRole);
        }

        var result = new List<IIntermediateElement>();
        // The owned-by out references come first and the rebuilt object comes last. The list is
        // returned in a view that refuses writes.
        result.AddRange(SourceRepository.GetOutReferences(intermediateObject.Identifier, MetaInfo.IsOwnedBy).OfType<IIntermediateElement>());
        result.Add(builder.ToIntermediateObject());
        return new ReadOnlyListView<IIntermediateElement>(result);
    }

    /// <summary>
    /// Looks up the getter by property name on the model object's runtime type and invokes it at
    /// once.
    /// </summary>
    private static object? GetValueForRole(string name, Type facadeType, object modelObject) => PropertyEnumerableAccessor.GetGetter(facadeType, name)(modelObject);

    /// <summary>
    /// The order of the cases matters. A string is not IEnumerable&lt;string&gt;, so it falls
    /// through to default, and so does any collection that is not of strings, identifiers or model
    /// objects. An empty collection adds nothing, so the property stays absent. Any exception is
    /// caught here and reported with the property name, so the caller's loop continues unless
    /// ThrowInDebug throws.
    /// </summary>
    private void SetValue(IntermediateObjectBuilder builder, string name, object? newValue)
    {
        try
        {
            switch (newValue)
            {
                case null:
                    break;
                case IEnumerable<string> strings:
                {
                    if (!strings.Any())
                    {
                        break;
                    }

                    builder.AddOrUpdateProperty(name, MetaInfo.ValueType, strings);
                    break;
                }
                case IEnumerable<Identifier> identifiers:
                {
                    if (!identifiers.Any())
                    {
                        break;
                    }

                    builder.AddOrUpdateProperty(name, MetaInfo.ValueType, identifiers.Select(id => id.Id));
                    break;
                }
                case IEnumerable<IModelObject> objects:
                {
                    if (!objects.Any())
                    {
                        break;
                    }

                    // A null element becomes a null entry through the null-conditional, instead of
                    // throwing.
                    builder.AddOrUpdateProperty(name, MetaInfo.ValueType, objects.Select(obj => obj?.Identifier.Id));
                    break;
                }
                case Identifier idf:
                    SetValue(builder, name, idf.Id);
                    break;
                case IModelObject modelObject:
                    SetValue(builder, name, modelObject?.Identifier.Id);
                    break;
                default:
                    SetValue(builder, name, newValue.ToInvariantString());
                    break;
            }
        }
        catch (Exception e)
        {
            AddErrorElementException(builder.Identifier, builder.MetaInfo,
                $"The element of type '{builder.GetSysMLTypeString()}' has no value for '{name}", e);
        }
    }
        
    /// <summary>
    /// Null and empty strings are dropped, so "" never creates a property.
    /// </summary>
    private static void SetValue(IntermediateObjectBuilder builder, string name, string? content)
    {
        if (!string.IsNullOrEmpty(content))
        {
            builder.AddOrUpdateProperty(name, MelteBex.WeltaTro.Contracts.MetaInfo.ValueType, content);
        }
    }
    
    /// <summary>
    /// Records a GenericErrorInfo against the identifier with ErrorCode.Converter. The caller
    /// attributes fill in the calling member, file and line for ThrowInDebug.
    /// </summary>
    private void AddErrorElementException(Identifier identifier, IReadOnlyMetaInfo metaInfo, string message, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) 
    {
        AddError(identifier, new GenericErrorInfo(message, Category.Error, ErrorCode.Converter));
            
        if (ThrowImediatelyOnErrors)
        {
            DebugElementException.ThrowInDebug(identifier, metaInfo, message, memberName, sourceFilePath, sourceLineNumber);
        }
    }
    
    /// <summary>
    /// Unlike the other overload, this one only logs the exception and message. No error info is
    /// added to the converter.
    /// </summary>
    private void AddErrorElementException(Identifier identifier, IReadOnlyMetaInfo metaInfo, string message, Exception? e, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0) 
    {
        Logger.LogError(e, identifier + " " + message);
            
        if (ThrowImediatelyOnErrors)
        {
            DebugElementException.ThrowInDebug(identifier, metaInfo, message, e, memberName, sourceFilePath, sourceLineNumber);
        }
    }

    /// <summary>
    /// These tag names are looked up in an object's MetaInfo, and their values are compared to
    /// "True".
    /// </summary>
    internal class PropertyFlagNames
    {
        public const string SurrogateFlag = "IsSurrogate";
        public const string VirtualFlag = "IsVirtual";
    }
}
