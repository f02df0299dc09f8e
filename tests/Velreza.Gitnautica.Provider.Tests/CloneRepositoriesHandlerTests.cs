/*
 * Checks CloneRepositoriesHandler against a FakeRunner: the returned paths follow spec order, the
 * first failing clone ends the run and hands back the runner's own error object, and an empty spec
 * list gives an empty success.
 */
namespace Velreza.Gitnautica.Provider.Tests;

using Velreza.Gitnautica.Provider.Application;

/// <summary>
/// Cloning repositories.
/// </summary>
public sealed class CloneRepositoriesHandlerTests
{
    [Fact]
    public async Task ClonesAndReturnsPathsInSpecOrder()
    {
        var runner = new FakeRunner();

        var result = await new CloneRepositoriesHandler(runner).ExecuteAsync([FakeRunner.Spec("b"), FakeRunner.Spec("a")]);

        Assert.True(result.IsSuccess(out var paths));
        Assert.Equal(["/clones/b", "/clones/a"], paths);
    }

    [Fact]
    public async Task FirstFailure_StopsAndPassesRunnerError()
    {
        var runner = new FakeRunner { Failing = { "https://host.test/b" } };

        var result = await new CloneRepositoriesHandler(runner).ExecuteAsync([FakeRunner.Spec("a"), FakeRunner.Spec("b"), FakeRunner.Spec("c")]);

        Assert.True(result.IsError(out var error));
        Assert.Same(runner.Error, error);
        // The runner saw "a" and "b" but not "c", so cloning stopped at the first failure.
        Assert.Equal(["https://host.test/a", "https://host.test/b"], runner.Calls);
    }

    [Fact]
    public async Task NoSpecs_IsEmptySuccess()
    {
        var result = await new CloneRepositoriesHandler(new FakeRunner()).ExecuteAsync([]);

        Assert.True(result.IsSuccess(out var paths));
        Assert.Empty(paths!);
    }
}
