/*
 * Derives string identifiers from a source id by passing it, paired with a fixed second component,
 * to GuidGenerator.GetGuid. It also rewrites connector-end and specialization parent ids into a
 * "Key=value" form. The methods are independent and share no state.
 */
using MelteBex.WeltaTro.Contracts;
using System;

internal static class ElementGuids
{
    internal static string? GetObjectGuid(string eaGuid) 
    {
        return GuidGenerator.GetGuid(new[] { eaGuid, "UmConstraint" });
    }

    /// <summary>
    /// Any refType or prefix other than the two handled ones returns parentGuid unchanged.
    /// </summary>
    internal static string NormalizeStereotype(string refType, string parentGuid)
    {
        string cleanUpGuid = parentGuid;
        if (refType == "ConnectorEnd")
        {
            // Only applied when a "#" exists after the first character; everything after the
            // first "#" becomes the association part.
            int refIndexAssociation = parentGuid.IndexOf("#", StringComparison.Ordinal);
            if (parentGuid.StartsWith("Binary_Association", StringComparison.Ordinal) && (refIndexAssociation > 0))
            {
                // Example: "Binary_Association#abc" gives "Association=abc".
                var association = parentGuid.Substring(refIndexAssociation + 1);

                cleanUpGuid = $"Association={association}";
            }
        }
        if (refType == "Specialization")
        {
            if (parentGuid.StartsWith("Generalization#", StringComparison.Ordinal) && (parentGuid.IndexOf("#", StringComparison.Ordinal) > 0))
            {
                // Everything after the prefix is kept as the generalization part.
                var generalization = parentGuid.Substring("Generalization#".Length);
                // Example: "Generalization#xyz" gives "Generalization=xyz".
                cleanUpGuid = $"Generalization={generalization}";
            }
        }
        return cleanUpGuid;
    }

    public static string? GetPropertyGuid(string guid)
    {
        // Uses the same second component as GetObjectGuid, so both give the same value for the
        // same input.
        return GuidGenerator.GetGuid(new[] { guid, "UmConstraint" });
    }

    public static string? GetRelationGuid(string guid)
    {
        return GuidGenerator.GetGuid(new[] { guid, "Package" });
    }

    public static string? GetNodeGuid(string guid)
    {
        return GuidGenerator.GetGuid(new[] { guid, "Element" });
    }
}
