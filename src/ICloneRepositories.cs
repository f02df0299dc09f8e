namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for cloning repositories using stored profiles.
/// </summary>
public interface ICloneRepositories
{
    /// <summary>
    /// Clones the specified repositories to their local paths.
    /// </summary>
    /// <param name="specs">The clone specifications.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with list of cloned paths or error.</returns>
    Task<Result<IReadOnlyList<string>>> ExecuteAsync(IReadOnlyList<CloneSpec> specs, CancellationToken cancellationToken = default);
}
