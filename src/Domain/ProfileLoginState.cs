namespace Velreza.Gitnautica.Provider.Domain;

/// <summary>
/// A stored profile with whether its token currently logs in.
/// </summary>
public sealed class ProfileLoginState
{
    /// <summary>
    /// Gets the profile.
    /// </summary>
    public required Profile Profile { get; init; }

    /// <summary>
    /// Gets a value indicating whether the profile is logged in.
    /// </summary>
    public bool IsLoggedIn { get; init; }
}
