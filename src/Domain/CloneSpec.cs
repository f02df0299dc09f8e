namespace Velreza.Gitnautica.Provider.Domain;

/// <summary>
/// One repository to clone.
/// </summary>
public sealed class CloneSpec
{
    /// <summary>
    /// Gets the identifier of the stored profile whose token authenticates the clone.
    /// </summary>
    public required string ProfileId { get; init; }

    /// <summary>
    /// Gets the URL to clone from.
    /// </summary>
    public required string CloneUrl { get; init; }

    /// <summary>
    /// Gets the local path the repository is cloned to.
    /// </summary>
    public required string LocalPath { get; init; }
}
