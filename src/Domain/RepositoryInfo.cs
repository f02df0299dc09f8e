namespace Velreza.Gitnautica.Provider.Domain;

/// <summary>
/// One repository that a provider listed (no token).
/// </summary>
public sealed class RepositoryInfo
{
    /// <summary>
    /// Gets the identifier of the profile it was listed for, so it can be cloned with that profile.
    /// </summary>
    public required string ProfileId { get; init; }

    /// <summary>
    /// Gets the repository name.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// Gets the URL to clone it from.
    /// </summary>
    public required string CloneUrl { get; init; }
}
