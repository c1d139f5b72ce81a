/*
 * Finds an enumeration usage's definition as the first of its definitions that is an enumeration
 * definition, returning null when none is.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyEnumerationUsage : MyAttributeUsage, IMyEnumerationUsage
    {
        public MyEnumerationUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyEnumerationDefinition EnumerationDefinition
        {
            get
            {
                return this.Definition.OfType<IMyEnumerationDefinition>().FirstOrDefault();
            }
        }
    }
}
