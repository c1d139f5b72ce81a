/*
 * Serializable description of one reference: a type label plus source and target endpoints. The
 * constructor derives only the label, from a ReferenceNameAttribute found on the runtime type of
 * the given IReference. Source and Target are left null by the constructor and have public
 * setters.
 */
using System.Runtime.Serialization;
using MelteBex.WeltaTro.References.DataModels;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels;

[DataContract]
public class Reference
{
    [DataMember(Name = "type")]
    public string Type {
        get => _type;
        private set => _type = value;
    }

    [DataMember(Name = "source")]
    public ReferenceEndpoint Source { get; set; }

    [DataMember(Name = "target")]
    public ReferenceEndpoint Target { get; set; }

    private string _type;
    /// <summary>
    /// The logger is created per instance from the supplied factory and is used only when reading
    /// the attribute fails.
    /// </summary>
    private readonly ILogger<Reference> _logger;

    public Reference(ILoggerFactory loggerFactory, IReference reference)
    {
        _logger = loggerFactory.CreateLogger<Reference>();
        Type = GetTypeName(reference);
    }

    private string GetTypeName(IReference reference)
    {
        // "Unknown" survives only if reflection throws; a type without the attribute yields
        // "Reference" instead.
        var name = "Unknown";
        try
        {
            // Passing false means attributes declared on base types are not considered, so only
            // the concrete reference type's own attribute counts.
            var attribute = reference.GetType()
                .GetCustomAttributes(typeof(ReferenceNameAttribute), false)
                .OfType<ReferenceNameAttribute>()
                .FirstOrDefault();
            name = attribute != null ? attribute.DisplayName : "Reference";
        }
        catch (Exception e)
        {
            // The exception is logged as a warning and swallowed, so construction still succeeds
            // with the "Unknown" label.
            _logger.LogWarning(e, e.Message);
        }

        return name;
    }
}
