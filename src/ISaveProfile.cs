namespace Velreza.Gitnautica.Provider.Application;

using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for saving a new profile with PAT.
/// </summary>
public interface ISaveProfile
{
    /// <summary>
    /// Saves a profile and its token.
    /// </summary>
    /// <param name="profile">The profile (id, name, provider, url).</param>
    /// <param name="token">The PAT token.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success or error.</returns>
    Task<Result> ExecuteAsync(Profile profile, string token, CancellationToken cancellationToken = default);
}
