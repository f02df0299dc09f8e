namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for retrieving stored profiles with login status.
/// </summary>
public interface IGetStoredProfiles
{
    /// <summary>
    /// Gets all stored profiles and their login state.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with list of profile login states or error.</returns>
    Task<Result<IReadOnlyList<ProfileLoginState>>> ExecuteAsync(CancellationToken cancellationToken = default);
}
