namespace Velreza.Gitnautica.Provider.Application;

using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Saves a new profile with the given PAT.
/// </summary>
public sealed class SaveProfileHandler : ISaveProfile
{
    private readonly IProfileStore _store;

    /// <summary>
    /// Initializes a new instance of the <see cref="SaveProfileHandler"/> class.
    /// </summary>
    /// <param name="store">The profile store.</param>
    public SaveProfileHandler(IProfileStore store)
    {
        _store = store;
    }

    /// <inheritdoc />
    public Task<Result> ExecuteAsync(Profile profile, string token, CancellationToken cancellationToken = default)
    {
        // Profile and token are passed straight to the store, which decides how an existing id or
        // empty token is handled.
        return _store.SaveProfileAsync(profile, token, cancellationToken);
    }
}
