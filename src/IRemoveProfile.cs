namespace Velreza.Gitnautica.Provider.Application;

using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for removing a stored profile and its token.
/// </summary>
public interface IRemoveProfile
{
    /// <summary>
    /// Removes a profile by identifier.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success or error.</returns>
    Task<Result> ExecuteAsync(string profileId, CancellationToken cancellationToken = default);
}
