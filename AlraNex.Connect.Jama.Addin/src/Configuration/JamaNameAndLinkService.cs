/*
 * Passes fixed technical name, product name and license name constants to the shared name and link
 * service base constructor.
 */
using AlraNex.Connect.Common.Addin.Services;

namespace AlraNex.Connect.Jama.Addin.Configuration;

public sealed class JamaNameAndLinkService : NameAndLinkService
{
    private const string _technicalName = "Jama";
    private const string _productName = "Jama Connect";
    public static readonly string LICENSE_NAME = "jamaconnector";

    public JamaNameAndLinkService() : base(_technicalName, _productName, LICENSE_NAME)
    {
    }
}
