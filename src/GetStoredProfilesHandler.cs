/*
 * Reports, for each stored profile, whether it can currently reach its provider. It loads the
 * profiles from the store, reads each one's token, and treats a profile as logged in only when a
 * non-empty token exists and a repository listing with it succeeds. The only error result comes
 * from failing to load the profile list; a token or listing failure only marks that profile as
 * logged out.
 */
namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// Retrieves stored profiles with login status.
/// </summary>
public sealed class GetStoredProfilesHandler : IGetStoredProfiles
{
    private readonly IProfileStore _store;
    private readonly IProviderApiClient _api;

    /// <summary>
    /// Initializes a new instance of the <see cref="GetStoredProfilesHandler"/> class.
    /// </summary>
    /// <param name="store">The profile store.</param>
    /// <param name="api">The provider API client.</param>
    public GetStoredProfilesHandler(IProfileStore store, IProviderApiClient api)
    {
        _store = store;
        _api = api;
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<ProfileLoginState>>> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        var profilesResult = await _store.GetProfilesAsync(cancellationToken);
        if (!profilesResult.IsSuccess(out var profiles))
        {
            return Result.Error<IReadOnlyList<ProfileLoginState>>(profilesResult.IsError(out var err) ? err : new SimpleError("Failed to load profiles"));
        }

        var states = new List<ProfileLoginState>();
        foreach (var profile in profiles!)
        {
            var tokenResult = await _store.GetTokenAsync(profile.Id, cancellationToken);
            // An empty token counts the same as a missing one, so no provider request is made for
            // it.
            if (!tokenResult.IsSuccess(out var token) || string.IsNullOrEmpty(token))
            {
                states.Add(new ProfileLoginState { Profile = profile, IsLoggedIn = false });
                continue;
            }
            var reposResult = await _api.ListRepositoriesAsync(profile, token, cancellationToken);
            // The fetched repositories are thrown away and only success is used as the login
            // check, so each profile with a token costs one provider request, made one after
            // another.
            states.Add(new ProfileLoginState { Profile = profile, IsLoggedIn = reposResult.IsSuccess() });
        }
        return Result.Success<IReadOnlyList<ProfileLoginState>>(states);
    }
}
