namespace Velreza.Gitnautica.Provider.Application;

using Velreza.Result;

/// <summary>
/// Removes a stored profile by identifier.
/// </summary>
public sealed class RemoveProfileHandler : IRemoveProfile
{
    private readonly IProfileStore _store;

    /// <summary>
    /// Initializes a new instance of the <see cref="RemoveProfileHandler"/> class.
    /// </summary>
    /// <param name="store">The profile store.</param>
    public RemoveProfileHandler(IProfileStore store)
    {
        _store = store;
    }

    /// <inheritdoc />
    public Task<Result> ExecuteAsync(string profileId, CancellationToken cancellationToken = default)
    {
        // The store's result is returned unchanged, so any handling of an unknown id is the
        // store's own.
        return _store.RemoveProfileAsync(profileId, cancellationToken);
    }
}
