using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;

/// <summary>
/// Extension methods that seed tool tags on a freshly built intermediate element, chosen by its UML
/// type.
/// </summary>
static class ModelTagDefaults
{
    /// <summary>
    /// AddOrUpdateTag overwrites existing values, so calling this on an element that already
    /// carries real tags replaces them with these defaults.
    /// </summary>
    public static void ApplyDefaultTags(this IntermediateObjectBuilder classBuilder)
    {
        switch (classBuilder.MetaInfo.GetUmlType())
        {
            // Models get only the package flag and fixed metadata dates, not the author, language
            // or position tags.
            case AllUmlTypes.Model:
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::PackageFlags", "isModel=1;");
                // The fixed 2001 date is the same value ToUmlConverter.ConvertEaToMeta returns for
                // the empty or unparsable tool date.
                classBuilder.AddOrUpdateTag("Element Metadata 1.0::CreatedDate", "2001-01-01T00:00:00Z");
                classBuilder.AddOrUpdateTag("Element Metadata 1.0::ModifiedDate", "2001-01-01T00:00:00Z");
                break;

            case AllUmlTypes.Package:
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Author", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Language", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Pos", "0");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Flags", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Namespace", "");
                classBuilder.AddOrUpdateTag("Element Metadata 1.0::CreatedDate", "2001-01-01T00:00:00Z");
                classBuilder.AddOrUpdateTag("Element Metadata 1.0::ModifiedDate", "2001-01-01T00:00:00Z");
                break;

#if OTHER_VERSION // AllUmlTypes (060) has no Requirement
            // Requirements get the fullest tag set, including the colour and border values of -1
            // and the phase of 1.0.
            case AllUmlTypes.Requirement:
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Author", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Language", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Pos", "0");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Backcolor", "-1");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::BorderStyle", "0");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::BorderWidth", "-1");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Bordercolor", "-1");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Complexity", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Fontcolor", "-1");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Phase", "1.0");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Status", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Style", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::StyleEx", "");
                classBuilder.AddOrUpdateTag("Element Metadata 1.0::CreatedDate", "2001-01-01T00:00:00Z");
                classBuilder.AddOrUpdateTag("Element Metadata 1.0::ModifiedDate", "2001-01-01T00:00:00Z");
                break;
#endif

            // Any other type gets only author, language and position, with no metadata dates.
            default:
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Author", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Language", "");
                classBuilder.AddOrUpdateTag("EA Specifics 1.0::Pos", "0");
                break;
        }
    }
}
