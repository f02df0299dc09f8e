namespace Velreza.Gitnautica.Provider.Tests;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// In-memory profile store whose load error and save/remove result the test sets.
/// </summary>
internal sealed class FakeStore : IProfileStore
{
    public List<Profile> Profiles { get; } = new();

    public Dictionary<string, string> Tokens { get; } = new();

    public IError? LoadError { get; set; }

    public Result Outcome { get; set; } = Result.Success();

    public List<string> Calls { get; } = new();

    /// <summary>
    /// Makes a store holding profiles with these ids, each with the token "tok-" + id.
    /// </summary>
    public static FakeStore With(params string[] ids)
    {
        var store = new FakeStore();
        foreach (var id in ids)
        {
            store.Profiles.Add(Profile(id));
            store.Tokens[id] = "tok-" + id;
        }
        return store;
    }

    public static Profile Profile(string id) => new() { Id = id, Name = id, Provider = "test", Url = "https://host.test/" + id };

    public Task<Result<IReadOnlyList<Profile>>> GetProfilesAsync(CancellationToken cancellationToken = default) =>
        Task.FromResult(LoadError is null ? Result.Success<IReadOnlyList<Profile>>(Profiles) : Result.Error<IReadOnlyList<Profile>>(LoadError));

    public Task<Result<string>> GetTokenAsync(string profileId, CancellationToken cancellationToken = default) =>
        Task.FromResult(Tokens.TryGetValue(profileId, out var token) ? Result.Success(token) : Result.Error<string>(new SimpleError("no token")));

    public Task<Result> SaveProfileAsync(Profile profile, string token, CancellationToken cancellationToken = default)
    {
        Calls.Add($"save {profile.Id} {token}");
        return Task.FromResult(Outcome);
    }

    public Task<Result> RemoveProfileAsync(string profileId, CancellationToken cancellationToken = default)
    {
        Calls.Add($"remove {profileId}");
        return Task.FromResult(Outcome);
    }
}

/// <summary>
/// Provider that lists one repository, "id-repo", per profile, or fails for the ids in <see cref="Failing"/>.
/// </summary>
internal sealed class FakeApi : IProviderApiClient
{
    public HashSet<string> Failing { get; } = new();

    public List<string> Calls { get; } = new();

    public Task<Result<IReadOnlyList<RepositoryInfo>>> ListRepositoriesAsync(Profile profile, string token, CancellationToken cancellationToken = default)
    {
        Calls.Add($"{profile.Id} {token}");
        return Task.FromResult(Failing.Contains(profile.Id)
            ? Result.Error<IReadOnlyList<RepositoryInfo>>(new SimpleError("denied"))
            : Result.Success<IReadOnlyList<RepositoryInfo>>([new RepositoryInfo { ProfileId = profile.Id, Name = profile.Id + "-repo", CloneUrl = profile.Url }]));
    }
}

/// <summary>
/// Clone runner that returns each spec's local path, or <see cref="Error"/> for the URLs in <see cref="Failing"/>.
/// </summary>
internal sealed class FakeRunner : IGitCloneRunner
{
    public HashSet<string> Failing { get; } = new();

    public IError Error { get; } = new SimpleError("clone refused");

    public List<string> Calls { get; } = new();

    public static CloneSpec Spec(string name) => new() { ProfileId = "p", CloneUrl = "https://host.test/" + name, LocalPath = "/clones/" + name };

    public Task<Result<string>> CloneAsync(CloneSpec spec, CancellationToken cancellationToken = default)
    {
        Calls.Add(spec.CloneUrl);
        return Task.FromResult(Failing.Contains(spec.CloneUrl) ? Result.Error<string>(Error) : Result.Success(spec.LocalPath));
    }
}
