namespace ProviderExample;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// The example caller's profile store: profiles and tokens kept in memory, in the order saved.
/// </summary>
internal sealed class InMemoryProfileStore : IProfileStore
{
    private readonly List<Profile> _profiles = new();
    private readonly Dictionary<string, string> _tokens = new();

    /// <inheritdoc />
    public Task<Result<IReadOnlyList<Profile>>> GetProfilesAsync(CancellationToken cancellationToken = default)
    {
        // A copy, so that a caller's later save or remove does not change a list it already holds.
        return Task.FromResult(Result.Success<IReadOnlyList<Profile>>(_profiles.ToList()));
    }

    /// <inheritdoc />
    public Task<Result<string>> GetTokenAsync(string profileId, CancellationToken cancellationToken = default)
    {
        return Task.FromResult(_tokens.TryGetValue(profileId, out var token)
            ? Result.Success(token)
            : Result.Error<string>(new SimpleError($"No token for profile '{profileId}'")));
    }

    /// <inheritdoc />
    public Task<Result> SaveProfileAsync(Profile profile, string token, CancellationToken cancellationToken = default)
    {
        // Saving an id again replaces that profile, which then counts as saved last.
        _profiles.RemoveAll(p => p.Id == profile.Id);
        _profiles.Add(profile);
        _tokens[profile.Id] = token;
        return Task.FromResult(Result.Success());
    }

    /// <inheritdoc />
    public Task<Result> RemoveProfileAsync(string profileId, CancellationToken cancellationToken = default)
    {
        if (_profiles.RemoveAll(p => p.Id == profileId) == 0)
        {
            return Task.FromResult(Result.Error(new SimpleError($"Unknown profile '{profileId}'")));
        }
        _tokens.Remove(profileId);
        return Task.FromResult(Result.Success());
    }
}
