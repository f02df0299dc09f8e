namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for listing repositories from one or more profiles.
/// </summary>
public interface IListRepositories
{
    /// <summary>
    /// Gets repositories from the given profiles (or all if profileIds is empty/null).
    /// </summary>
    /// <param name="profileIds">Optional profile ids to filter by.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with list of repositories or error.</returns>
    Task<Result<IReadOnlyList<RepositoryInfo>>> ExecuteAsync(IReadOnlyList<string>? profileIds = null, CancellationToken cancellationToken = default);
}
