namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for storing and retrieving profiles (no PAT in plain storage).
/// </summary>
public interface IProfileStore
{
    /// <summary>
    /// Gets all stored profiles.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with list of profiles or error.</returns>
    Task<Result<IReadOnlyList<Profile>>> GetProfilesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the token for a profile from secure storage.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with token or error.</returns>
    Task<Result<string>> GetTokenAsync(string profileId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves a profile with the given PAT in secure storage.
    /// </summary>
    /// <param name="profile">The profile metadata.</param>
    /// <param name="token">The PAT token.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success or error.</returns>
    Task<Result> SaveProfileAsync(Profile profile, string token, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a profile and its stored token.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success or error.</returns>
    Task<Result> RemoveProfileAsync(string profileId, CancellationToken cancellationToken = default);
}
