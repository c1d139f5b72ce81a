/*
 * Adds pin behavior to an object node: ordering, uniqueness, control and default-value flags are
 * stored properties, and multiplicity is kept as lower and upper value-specification references
 * that the Lower and Upper strings read and write. The Parameter reference may point at a
 * parameter or at an activity parameter node, and the getter resolves both to a parameter.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    internal class MyPin : MyObjectNode, IMyPin
    {
        public MyPin(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public IMyParameter? Parameter
        {
            get
            {
                // Fetched as a named element so both target kinds are accepted; an activity
                // parameter node is unwrapped to its own Parameter, and any other or missing
                // target yields null.
                var val = GetNullableSingleReference<IMyNamedElement>("Parameter");
                if (val is IMyParameter)
                {
                    return val as IMyParameter;
                }
                else if (val is IMyActivityParameterNode)
                {
                    return (val as IMyActivityParameterNode)!.Parameter;
                }

                return null;
            }

            set => AddReference("Parameter", value);
        }

        public bool IsOrdered
        {
            get => IntermediateObject!.GetPropertyValue("IsOrdered", false);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsOrdered", value.ToInvariantString());
        }

        public bool IsUnique
        {
            get => IntermediateObject!.GetPropertyValue("IsUnique", true);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsUnique", value.ToInvariantString());
        }

        public string Lower
        {
            get
            {
                var res = LowerValue?.ValueString;
                // An unset or empty lower value reads as "1"; for example, a pin with no
                // LowerValue reference reports Lower as "1", not an empty string.
                return string.IsNullOrEmpty(res) ? "1" : res!;
            }

            // Passes the current specification, the new text and the reference key to
            // AssignStringToValueSpecification and stores the returned specification as
            // LowerValue.
            set => LowerValue = AssignStringToValueSpecification(LowerValue, value, "LowerValue");
        }

        public string Upper
        {
            get
            {
                var res = UpperValue?.ValueString;
                // Upper likewise reads as "1" when UpperValue is missing or its string is empty.
                return string.IsNullOrEmpty(res) ? "1" : res!;
            }

            set => UpperValue = AssignStringToValueSpecification(UpperValue, value, "UpperValue");
        }

        public string DefaultValue
        {
            // Reads as an empty string when no default value is stored.
            get => base.IntermediateObject!.GetPropertyValue("DefaultValue", string.Empty);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("DefaultValue", value.ToInvariantString());
        }

        public bool IsControl
        {
            get => IntermediateObject!.GetPropertyValue("IsControl", false);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsControl", value.ToInvariantString());
        }

        public IMyValueSpecification? LowerValue
        {
            get => GetNullableSingleReference<IMyValueSpecification>("LowerValue");

            set => AddReference("LowerValue", value);
        }

        public IMyValueSpecification? UpperValue
        {
            get => GetNullableSingleReference<IMyValueSpecification>("UpperValue");

            set => AddReference("UpperValue", value);
        }
    }
}
