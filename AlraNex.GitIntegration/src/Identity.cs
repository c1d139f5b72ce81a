/*
 * Immutable name and email pair, rejecting blank values at construction and shown as "Name
 * (Email)".
 */
namespace AlraNex.GitIntegration;

public class Identity
{
    private readonly string name;
    private readonly string email;

    public Identity(string name, string email)
    {
        // Whitespace-only input is rejected too, yet the exception raised is ArgumentNullException
        // either way.
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentNullException(nameof(name));
        }

        if (string.IsNullOrWhiteSpace(email))
        {
            throw new ArgumentNullException(nameof(email));
        }

        this.name = name;
        this.email = email;
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public string Email
    {
        get
        {
            return email;
        }
    }

    public override string ToString()
    {
        // Example: name "Ann" and email "a@x" give "Ann (a@x)".
        return $"{Name} ({Email})";
    }
}
