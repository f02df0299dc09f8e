namespace Velreza.Gitnautica.Provider.Application;

using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Port for running git clone.
/// </summary>
public interface IGitCloneRunner
{
    /// <summary>
    /// Clones a repository using the given spec.
    /// </summary>
    /// <param name="spec">The clone specification.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Success with local path or error.</returns>
    Task<Result<string>> CloneAsync(CloneSpec spec, CancellationToken cancellationToken = default);
}
