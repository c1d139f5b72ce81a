/*
 * Adds private markers to the partial MyUmlMigrations migration class: an enum of two meta-info
 * marks and a nested set of string constants naming tagged values. Each constant's value equals
 * its own identifier through nameof, so renaming a constant also changes the string it stands for.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using System;


namespace MelteBex.WeltaTro.Migrations
{
    public partial class MyUmlMigrations : IMigration
    {
        /// <summary>
        /// Private to the class, so only code inside MyUmlMigrations, including its other partial
        /// parts, can use these marks.
        /// </summary>
        private enum MetaInfoMark { CreatedByConversion, IsSurrogate }

        /// <summary>
        /// Static and private, it only groups the constant names and can be reached solely from
        /// inside MyUmlMigrations.
        /// </summary>
        private static class TaggedValues
        {
            public const string ActionValueSpecification = nameof(ActionValueSpecification);
            public const string BehavioralFeatureMethod = nameof(BehavioralFeatureMethod);
            public const string Classifier = nameof(Classifier);
            public const string ConnectorEnd = nameof(ConnectorEnd);
            public const string DefaultValue = nameof(DefaultValue);
            public const string ExpressionMax = nameof(ExpressionMax);
            public const string ExpressionMin = nameof(ExpressionMin);
            public const string Guard = nameof(Guard);
            public const string LowerValue = nameof(LowerValue);
            public const string OperationMethod = nameof(OperationMethod);
            public const string Owner = nameof(Owner);
            public const string Type = nameof(Type);
            public const string UpperValue = nameof(UpperValue);
            public const string ValueMax = nameof(ValueMax);
            public const string ValueMin = nameof(ValueMin);
        }
    }
}
