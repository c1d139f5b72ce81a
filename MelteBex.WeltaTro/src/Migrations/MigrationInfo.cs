/*
 * Binds one attribute-marked migration method to its migration instance, together with the version
 * and priority the applicator sorts by.
 */
using System.Diagnostics;
using System.Reflection;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Migrations;


[DebuggerDisplay("Priority: {Priority} Version: {Version,nq} Method: {Method.Name,nq}")]
internal class MigrationInfo
{
    private IMigration _migration;
    private MethodInfo _method;
    private RawVersion _version;
    private MigrationMethodAttribute _attribute;
    private MigrationPriority _priority;
    public IMigration Migration { get => _migration; set => _migration = value; }
    public MethodInfo Method { get => _method; set => _method = value; }
    public RawVersion Version { get => _version; set => _version = value; }
    public MigrationMethodAttribute Attribute { get => _attribute; set => _attribute = value; }
    public MigrationPriority Priority { get => _priority; set => _priority = value; }

    public void Execute(MigrationArguments arg)
    {
        // The method is invoked through reflection with the arguments as its only parameter. An
        // exception thrown inside it arrives wrapped in TargetInvocationException.
        Method.Invoke(Migration, [arg]);
    }

    public string GetCommitLink()
    {
        // With no commit set the suffix is empty, so log messages stay unchanged. Otherwise the
        // commit id is appended to a fixed link prefix.
        if (string.IsNullOrEmpty(Attribute.Commit))
        {
            return "";
        }
        return " => https://git.example/export-scripts/commit/" + Attribute.Commit;
    }
}
