namespace Velreza.Gitnautica.Provider.Application;

using System.Collections.Generic;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// Clones repositories using stored profiles for authentication.
/// </summary>
public sealed class CloneRepositoriesHandler : ICloneRepositories
{
    private readonly IGitCloneRunner _runner;

    /// <summary>
    /// Initializes a new instance of the <see cref="CloneRepositoriesHandler"/> class.
    /// </summary>
    /// <param name="runner">The git clone runner.</param>
    public CloneRepositoriesHandler(IGitCloneRunner runner)
    {
        _runner = runner;
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<string>>> ExecuteAsync(
        IReadOnlyList<CloneSpec> specs,
        CancellationToken cancellationToken = default)
    {
        // Paths are collected in spec order, one per successful clone, and an empty spec list
        // yields an empty success.
        var paths = new List<string>();
        foreach (var spec in specs)
        {
            // Clones run one at a time, so a failure stops the loop before later specs start;
            // earlier clones stay on disk.
            var result = await _runner.CloneAsync(spec, cancellationToken);
            if (!result.IsSuccess(out var path))
            {
                // The runner's own error is passed on when present, otherwise a generic message
                // stands in.
                return Result.Error<IReadOnlyList<string>>(result.IsError(out var err) ? err : new SimpleError("Clone failed"));
            }
            paths.Add(path!);
        }
        return Result.Success<IReadOnlyList<string>>(paths);
    }
}
