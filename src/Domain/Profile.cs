namespace Velreza.Gitnautica.Provider.Domain;

/// <summary>
/// A stored provider profile's metadata; its token is kept apart, in secure storage.
/// </summary>
public sealed class Profile
{
    /// <summary>
    /// Gets the profile identifier.
    /// </summary>
    public required string Id { get; init; }

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// Gets the provider the profile belongs to.
    /// </summary>
    public required string Provider { get; init; }

    /// <summary>
    /// Gets the provider URL.
    /// </summary>
    public required string Url { get; init; }
}
