namespace ProviderExample;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// The example caller's provider: a profile's Url is a local folder, and each folder directly
/// inside it is a repository.
/// </summary>
internal sealed class FolderProviderApiClient : IProviderApiClient
{
    /// <inheritdoc />
    public Task<Result<IReadOnlyList<RepositoryInfo>>> ListRepositoriesAsync(Profile profile, string token, CancellationToken cancellationToken = default)
    {
        // A local folder needs no token; a missing folder stands for a provider that refuses the login.
        if (!Directory.Exists(profile.Url))
        {
            return Task.FromResult(Result.Error<IReadOnlyList<RepositoryInfo>>(new SimpleError($"No repositories folder at '{profile.Url}'")));
        }
        var repositories = Directory.GetDirectories(profile.Url)
            .Order(StringComparer.Ordinal)
            .Select(path => new RepositoryInfo { ProfileId = profile.Id, Name = Path.GetFileName(path), CloneUrl = path })
            .ToList();
        return Task.FromResult(Result.Success<IReadOnlyList<RepositoryInfo>>(repositories));
    }
}
