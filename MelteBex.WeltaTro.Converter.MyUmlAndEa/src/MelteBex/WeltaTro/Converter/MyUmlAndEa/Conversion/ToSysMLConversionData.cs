/*
 * Builds the SysML conversion data for one source object. The constructor sets the target type,
 * caches the object's in- and out-references from the model reader, and loads the objects its
 * owner points to. The lookup methods then search those objects by feature name.
 */
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;

public class ToSysMLConversionData : ConversionDataBase<AllSysMLTypes>
{
    private readonly IntermediateReference featuringClassifierReference;

    private readonly List<IIntermediateObject> referencingConstraintParameters;

    internal IntermediateReference OwnerReference => this.featuringClassifierReference;

    internal List<IIntermediateObject> OwnedObjects => this.referencingConstraintParameters;

    public ToSysMLConversionData(IModelReader sourceRepository, IIntermediateObject originalObject, ConversionOptions options, AllSysMLTypes sysMLType) : base(originalObject, options)
    {
        this.ModelObjectType = sysMLType;
        this.New.SetSysMLType(sysMLType);
        this.OutReferences = sourceRepository.GetOutReferences(this.Original.Identifier).ToList();
        this.InReferences = sourceRepository.GetInReferences(this.Original.Identifier).ToList();
        // Only the first reference in the featuring-classifier group is used; with none, the owner
        // is null.
        this.featuringClassifierReference = this.OutReferences.FirstOrDefault(o => o.GroupName == "PartProperty_FeaturingClassifier");
        // With no owner, a fallback identifier is used so the query below still runs.
        Identifier identifier = this.OwnerReference?.Target ?? Identifier.Empty;
        // Null results from GetObject are dropped, so the list holds only resolved objects.
        this.referencingConstraintParameters = sourceRepository.GetOutReferences(identifier, "InElement").Select(o => sourceRepository.GetObject(o.Target)).Where(o => o is not null).ToList();
    }

    internal string GetNamedValue(string featureName, string dataName = "Value")
    {
        IIntermediateObject item = FindObjectByName(featureName);

        if (item == null)
        {
            return null;
        }

        return item.GetPropertyValue(dataName);
    }

    internal IIntermediateObject FindObjectByName(string featureName)
    {
        // The first letter is lowered before comparison, so "Duration" is matched as "duration".
        featureName = featureName.FirstLetterToLower();

        return OwnedObjects.FirstOrDefault(o => o.GetPropertyValue("Feature.Name", null) == featureName);
    }
}
