/*
 * Hooks into the Blazor Server circuit lifecycle: circuit opened and closed, connection lost and
 * restored. Each override does nothing.
 */
using Microsoft.AspNetCore.Components.Server.Circuits;

namespace AlraNex.Blazor.Services;

public class CircuitHandlerService : CircuitHandler
{
    /// <summary>
    /// Returning Task.CompletedTask finishes each callback at once.
    /// </summary>
    public override Task OnCircuitClosedAsync(Circuit circuit, CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }

    public override Task OnCircuitOpenedAsync(Circuit circuit, CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }

    public override Task OnConnectionDownAsync(Circuit circuit, CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }

    public override Task OnConnectionUpAsync(Circuit circuit, CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }
}
