/*
 * Carries a name and password pair.
 */
namespace AlraNex.Blazor.MmsConnector.Models;

public class LoginCredentials
{
    public string Name { get; set; }
    public string Password { get; set; }

    /// <summary>
    /// False if either value is null, empty or only whitespace.
    /// </summary>
    public bool Valid => !string.IsNullOrWhiteSpace(Name)
                         && !string.IsNullOrWhiteSpace(Password);
    
    public LoginCredentials() { }
}
