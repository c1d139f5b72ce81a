/*
 * Adds UML multiplicity to a named element. The ordering and uniqueness flags are stored as
 * properties on the intermediate object. The lower and upper bounds are held as referenced value
 * specifications, and Lower and Upper are string views over LowerValue and UpperValue: they read
 * each one's ValueString and write through AssignStringToValueSpecification.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyMultiplicityElement : MyNamedElement, IMyMultiplicityElement
    {
        public MyMultiplicityElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Properties

        #region IsOrdered

        public bool IsOrdered
        {
            // An unset flag reads as false. Each setter stores the object returned by
            // AddOrUpdateProperty back into IntermediateObject, and later getters read from that
            // returned object.
            get => IntermediateObject.GetPropertyValue(nameof(IsOrdered), false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsOrdered), value.ToInvariantString());
        }

        #endregion

        #region IsUnique

        public bool IsUnique
        {
            // Unlike IsOrdered, an unset IsUnique reads as true.
            get => IntermediateObject.GetPropertyValue(nameof(IsUnique), true);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsUnique), value.ToInvariantString());
        }

        #endregion

        #region Lower

        public string Lower
        {
            get
            {
                var variable = (LowerValue?.ValueString);
                // A missing LowerValue and an empty ValueString both come out as the empty string,
                // so this getter never returns null.
                return (!string.IsNullOrEmpty(variable)) ? variable : "";
            }
            // The helper receives the current specification, and its result is assigned back
            // through the LowerValue setter, which stores it with AddReference.
            set => LowerValue = AssignStringToValueSpecification(LowerValue, value, nameof(Lower));
        }

        #endregion

        #region Upper

        public string Upper
        {
            get
            {
                var variable = (UpperValue?.ValueString);
                return (!string.IsNullOrEmpty(variable)) ? variable : "";
            }
            set => UpperValue = AssignStringToValueSpecification(UpperValue, value, nameof(Upper));
        }

        #endregion

        #region LowerValue

        public IMyValueSpecification LowerValue
        {
            get => GetNullableSingleReference<IMyValueSpecification>(nameof(LowerValue));
            set => AddReference(nameof(LowerValue), value);
        }

        #endregion

        #region UpperValue

        public IMyValueSpecification UpperValue
        {
            get => GetNullableSingleReference<IMyValueSpecification>(nameof(UpperValue));
            set => AddReference(nameof(UpperValue), value);
        }

        #endregion

        #endregion
    }
}
