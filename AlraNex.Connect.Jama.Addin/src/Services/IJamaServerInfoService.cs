using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Jama.Addin.Services;

/// <summary>
/// The IJamaServerInfoService interface
/// </summary>
public interface IJamaServerInfoService : IServerInfoService<JamaServerInfo>;
