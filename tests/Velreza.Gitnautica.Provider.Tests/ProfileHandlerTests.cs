/*
 * Checks that SaveProfileHandler and RemoveProfileHandler pass their arguments on to the store and
 * return the store's result as it is, whether success or error.
 */
namespace Velreza.Gitnautica.Provider.Tests;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Result;
using Velreza.Result.Errors;

/// <summary>
/// Saving and removing a profile, which hand the call to the store.
/// </summary>
public sealed class ProfileHandlerTests
{
    [Fact]
    public async Task SaveProfile_StoresProfileWithToken()
    {
        var store = new FakeStore();

        var result = await new SaveProfileHandler(store).ExecuteAsync(FakeStore.Profile("a"), "secret");

        Assert.True(result.IsSuccess());
        // The fake records the token it received, so this checks the token passed to the handler
        // reaches the store unchanged.
        Assert.Equal(["save a secret"], store.Calls);
    }

    [Fact]
    public async Task RemoveProfile_RemovesById()
    {
        var store = FakeStore.With("a");

        var result = await new RemoveProfileHandler(store).ExecuteAsync("a");

        Assert.True(result.IsSuccess());
        Assert.Equal(["remove a"], store.Calls);
    }

    [Fact]
    public async Task StoreError_ReachesCaller()
    {
        var error = new SimpleError("store down");
        // Outcome is shared by save and remove, so one setting makes both calls fail with the same
        // error instance.
        var store = new FakeStore { Outcome = Result.Error(error) };

        var saved = await new SaveProfileHandler(store).ExecuteAsync(FakeStore.Profile("a"), "secret");
        var removed = await new RemoveProfileHandler(store).ExecuteAsync("a");

        Assert.True(saved.IsError(out var saveError));
        Assert.Same(error, saveError);
        Assert.True(removed.IsError(out var removeError));
        Assert.Same(error, removeError);
    }
}
