/*
 * Model data subtype built from a repository and factory, both handed unchanged to the
 * two-argument base constructor.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;

namespace AlraNex.DiffAndMerge.DataContracts
{
    public class MMSModelData : ModelData
    {
        public MMSModelData(IIntermediateRepository repository, IWeltaTroFactory factory, Identifier rootIdentifier) : base(repository, factory) { }
    }
}
