/*
 * Represents a user known only by numeric id, using that id as both names.
 */
namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

public class JamaEmptyUser : JamaUser
{
    public JamaEmptyUser(int id) : base(id)
    {
        Id = id;
    }

    public override string UserName => $"{Id}";
    public override string FullName => $"{Id}";
}
