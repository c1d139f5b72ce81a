namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.RegularExpressions;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
#if OTHER_VERSION // left out (README): the namespaces MelteBex.WeltaTro.Common.Shared(.Diagnostics) and ModelTyping.FeatureModel exist nowhere
using MelteBex.WeltaTro.Common.Shared;
using MelteBex.WeltaTro.Common.Shared.Diagnostics;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;

#if OTHER_VERSION // left out (README): the namespaces MelteBex.WeltaTro.Common.Shared(.Diagnostics) and ModelTyping.FeatureModel exist nowhere
using FeatureKind = MelteBex.DataModels.WeltaTro.ModelTyping.FeatureModel.FeatureKind;
#endif
#pragma warning disable CS0649

/// <summary>
/// Mutable working data for converting to UML; the list properties without setters start empty and
/// are filled during conversion.
/// </summary>
public class ToUmlConversionData : ConversionDataBase<AllUmlTypes>
{
    public ToUmlConversionData(IIntermediateObject originalObject, ConversionOptions options) : base(originalObject, options)
    {
    }

    /// <summary>Timelines found in properties for a certain part property node.</summary>
    public MatchCollection TimeLinePartitions { get; set; }

    public List<IIntermediateObject> MofPropEntries { get; set; }

    /// <summary>
    /// These two dictionaries are fields with no initializer, so they stay null until assigned.
    /// </summary>
    public Dictionary<string, ConversionObjectBuilder> InteractionParametersByBehavior;
    public Dictionary<string, IntermediateObjectBuilder> InteractionUseArgumentsByBehavior;

    public List<KeyValuePair<string, string>> DefaultTemplateParameterGuid { get; } = [];

    public List<IIntermediateObject> OwnedClauses { get; } = [];

    public List<string> TemplateParameters { get; } = [];

    public List<string> TemplateParameterSubstitutions { get; } = [];

    public List<KeyValuePair<string, string>> ActualTemplateParameterBindingGuid { get; } = [];

    public List<KeyValuePair<string, string>> FormalTemplateParameterBindingGuid { get; } = [];

    /// <summary>
    /// Unlike the read-only lists below, MofPropEntries and XRefEntries have setters and no
    /// initializer, so they may be null.
    /// </summary>
    public List<IIntermediateObject> XRefEntries { get; set; }

    public ConversionObjectBuilder SourceEndObject { get; set; }
    public ConversionObjectBuilder TargetEndObject { get; set; }
    public ConversionObjectBuilder SequenceMessage { get; set; }

    public string Pdata1 { get; set; }
    public string Pdata2 { get; set; }
    public string Pdata3 { get; set; }
    public string Pdata4 { get; set; }
    public string Pdata5 { get; set; }

    /// <summary>
    /// Settable here, whereas the SysML conversion data derives its owner reference once from the
    /// featuring-classifier reference.
    /// </summary>
    public IntermediateReference OwnerReference { get; set; }

    public Dictionary<Identifier, string> PrimaryStereotypes { get; } = new ();
}
