/*
 * Contract for loading item types and then reading them by id or by name as immutable
 * dictionaries; TypesLoaded tells callers whether the types have been loaded.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter
{
    public interface IPolarionTypeBuilder<T>
    {
        IImmutableDictionary<T, IItemType<T>> ItemTypesById { get; }
        IImmutableDictionary<string, IItemType<T>> ItemTypesByName { get; }
        Task LoadAllTypesAsync(CancellationToken token = default);
        bool TypesLoaded { get; }
    }
}
