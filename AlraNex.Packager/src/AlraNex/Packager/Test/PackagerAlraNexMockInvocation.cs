/*
 * Holds one call that the interaction mock recorded: the repository, the base, mine and theirs
 * object ids, and the filter list, all set once in the constructor.
 */
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

#nullable enable
namespace AlraNex.Packager.Test;

public class PackagerAlraNexMockInvocation {
    public IIntermediateRepository Repository { get; }

    public ObjectId Base { get; }

    public ObjectId Mine { get; }

    public ObjectId Theirs { get; }

    public List<MelteBex.DataModels.WeltaTro.MetaData.Identifier> Filter { get; }

    /// <summary>
    /// The filter list is kept by reference, so later changes to it by the caller show up here.
    /// </summary>
    public PackagerAlraNexMockInvocation(IIntermediateRepository repository, ObjectId @base, ObjectId mine, ObjectId theirs, List<MelteBex.DataModels.WeltaTro.MetaData.Identifier> filter) {
        this.Repository = repository;
        this.Base = @base;
        this.Mine = mine;
        this.Theirs = theirs;
        this.Filter = filter;
    }
}
