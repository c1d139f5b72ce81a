namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.Templates;
    using Uml2.CommonBehaviors;
    using Uml2.ICommonalities;

    /// <METAInfo GUID="_19_0_5_8b003fa_1386324792733_53751_26098" />
    public interface IMySubstitution : IMyRealization, ITemplateBindingConnection
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1392632536686_532284_26534" />
        [Implementation(ImplementationType.Redirect, "Target")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyClassifier Contract { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392632546876_67750_26562" />
        [Implementation(ImplementationType.Redirect, "Source")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyClassifier SubstitutingClassifier { get; set; }
    }
}
