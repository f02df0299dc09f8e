namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for listing repositories from a provider (token used in memory only).
/// </summary>
public interface IProviderApiClient
{
    /// <summary>
    /// Lists repositories for the given profile and token.
    /// </summary>
    /// <param name="profile">The profile (id, name, provider, url).</param>
    /// <param name="token">The PAT (used in memory only, not stored in result).</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with list of repositories or error.</returns>
    Task<Result<IReadOnlyList<RepositoryInfo>>> ListRepositoriesAsync(Profile profile, string token, CancellationToken cancellationToken = default);
}
