/*
 * Gathers repositories from several profiles into one flat list. It loads the stored profiles,
 * narrows them to the requested ids when any are given, then fetches each remaining profile's
 * token and asks the provider for its repositories. The only error result comes from loading the
 * profile list; profiles with no token or a failed listing are skipped, so a success may hold
 * fewer repositories or none.
 */
namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using System.Linq;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// Lists repositories from selected or all profiles.
/// </summary>
public sealed class ListRepositoriesHandler : IListRepositories
{
    private readonly IProfileStore _store;
    private readonly IProviderApiClient _api;

    /// <summary>
    /// Initializes a new instance of the <see cref="ListRepositoriesHandler"/> class.
    /// </summary>
    /// <param name="store">The profile store.</param>
    /// <param name="api">The provider API client.</param>
    public ListRepositoriesHandler(IProfileStore store, IProviderApiClient api)
    {
        _store = store;
        _api = api;
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<RepositoryInfo>>> ExecuteAsync(
        IReadOnlyList<string>? profileIds = null,
        CancellationToken cancellationToken = default)
    {
        var profilesResult = await _store.GetProfilesAsync(cancellationToken);
        if (!profilesResult.IsSuccess(out var allProfiles))
        {
            return Result.Error<IReadOnlyList<RepositoryInfo>>(profilesResult.IsError(out var err) ? err : new SimpleError("Failed to load profiles"));
        }

        // Ids match case-insensitively, so "Work" selects a profile with id "work". A null or
        // empty list selects all profiles, and ids matching no profile are ignored.
        var profiles = profileIds is { Count: > 0 }
            ? allProfiles!.Where(p => profileIds.Contains(p.Id, StringComparer.OrdinalIgnoreCase)).ToList()
            : allProfiles!;

        var result = new List<RepositoryInfo>();
        foreach (var profile in profiles)
        {
            var tokenResult = await _store.GetTokenAsync(profile.Id, cancellationToken);
            if (!tokenResult.IsSuccess(out var token) || string.IsNullOrEmpty(token))
            {
                continue;
            }
            var reposResult = await _api.ListRepositoriesAsync(profile, token, cancellationToken);
            if (reposResult.IsSuccess(out var repos))
            {
                // Repositories are appended in profile order with no de-duplication.
                result.AddRange(repos!);
            }
        }
        return Result.Success<IReadOnlyList<RepositoryInfo>>(result);
    }
}
