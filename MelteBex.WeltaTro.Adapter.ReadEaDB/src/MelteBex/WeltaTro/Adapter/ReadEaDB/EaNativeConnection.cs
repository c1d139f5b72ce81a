using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB;

/// <summary>
/// Represents a connection to an Enterprise Architect (EA) database.
/// </summary>
/// <param name="databaseType"></param>
/// <param name="databaseServer"></param>
/// <param name="userId"></param>
/// <param name="password"></param>
public class EaNativeConnection(int databaseType, DatabaseServer databaseServer, string? userId, string? password)
{ 
    private int _databaseType = databaseType;

    /// <summary>
    /// Gets the database server.
    /// </summary>
    public DatabaseServer DatabaseServer { get; } = databaseServer;

    /// <summary>
    /// Gets the user id.
    /// </summary>
    public string? UserId { get; } = userId;

    /// <summary>
    /// Gets the password.
    /// </summary>
    public string? Password { get; } = password;

    /// <summary>
    /// Returns a connection string representing the current object.
    /// </summary>
    /// <returns></returns>
    public string ConnectionString()
    {
        // The user part opens with ";" because the database type number is written directly before
        // "Data Source" with no separator; an absent user id or password is left out entirely.
        var userId = UserId is not null ? $";User ID={Encode(UserId)};" : string.Empty;
        var password = Password is not null ? $"Password={Encode(Password)};" : string.Empty;
        return $"{_databaseType}Data Source={this.DatabaseServer.ToSourceString()};{userId}{password}";
    }

    /// <summary>
    /// Double quotes inside the value are dropped rather than escaped, so a quoted value can never
    /// end early.
    /// </summary>
    private string Encode(string? value) => value is null ? string.Empty : $"\"{value.Replace("\"", string.Empty)}\"";
}
