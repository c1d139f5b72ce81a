using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Jama.Addin.Services;

/// <summary>
/// The IJamaServerInfo interface
/// </summary>
public interface IJamaServerInfo : IServerInfo;
