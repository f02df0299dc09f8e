namespace ProviderExample;

using System.Diagnostics;
using Velreza.Gitnautica.Provider.Application;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// The example caller's clone runner: runs <c>git clone</c> from the spec's URL into its local path.
/// </summary>
internal sealed class GitCloneRunner : IGitCloneRunner
{
    /// <inheritdoc />
    public async Task<Result<string>> CloneAsync(CloneSpec spec, CancellationToken cancellationToken = default)
    {
        var start = new ProcessStartInfo("git") { RedirectStandardError = true };
        foreach (var argument in new[] { "clone", "--quiet", "--", spec.CloneUrl, spec.LocalPath })
        {
            start.ArgumentList.Add(argument);
        }
        using var git = Process.Start(start)!;
        // stderr is read while git runs, so that a full pipe cannot block it.
        var stderr = git.StandardError.ReadToEndAsync(cancellationToken);
        await git.WaitForExitAsync(cancellationToken);
        return git.ExitCode == 0
            ? Result.Success(spec.LocalPath)
            : Result.Error<string>(new SimpleError($"git clone {spec.CloneUrl} failed: {(await stderr).Trim()}"));
    }
}
