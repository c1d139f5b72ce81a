/*
 * Creates intermediate repositories through one static call, exposing them only through the
 * contract interface.
 */
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro
{
    public static class IntermediateRepositoryFactory
    {
        /// <summary>
        /// Omitting the scheme passes "MyUml" straight to the constructor.
        /// </summary>
        public static IIntermediateRepository CreateIntermediateRepository(string scheme = "MyUml")
        {
            return new IntermediateRepository(scheme);
        }
    }
}
