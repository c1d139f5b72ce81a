using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Polarion.Addin.Services;

/// <summary>
/// Information about a Polarion server (version and support status).
/// </summary>
public interface IPolarionServerInfo : IServerInfo;

/// <summary>
/// Reads the information of a Polarion server.
/// </summary>
public interface IPolarionServerInfoService : IServerInfoService<PolarionServerInfo>;
