/*
 * Checks GetStoredProfilesHandler: each stored profile comes back in store order with a login
 * flag, which is true only when the profile has a non-empty token and the provider listing
 * succeeds. A load failure from the store is returned to the caller.
 */
namespace Velreza.Gitnautica.Provider.Tests;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Result.Errors;

/// <summary>
/// Getting the stored profiles with their login state.
/// </summary>
public sealed class GetStoredProfilesHandlerTests
{
    [Fact]
    public async Task ReturnsProfilesWithLoginState()
    {
        var api = new FakeApi();

        var result = await new GetStoredProfilesHandler(FakeStore.With("a", "b"), api).ExecuteAsync();

        Assert.True(result.IsSuccess(out var states));
        Assert.Equal(["a", "b"], states!.Select(s => s.Profile.Id));
        Assert.All(states!, s => Assert.True(s.IsLoggedIn));
        Assert.Equal(["a tok-a", "b tok-b"], api.Calls);
    }

    /// <summary>
    /// Null stands for a token that is missing from the store entirely; an empty string stands for
    /// one that is stored but blank. Both are expected to count as logged out without calling the
    /// provider.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("")]
    public async Task ProfileWithoutToken_IsLoggedOutWithoutProviderCall(string? token)
    {
        var store = FakeStore.With("a");
        store.Tokens.Remove("a");
        if (token is not null)
        {
            store.Tokens["a"] = token;
        }
        var api = new FakeApi();

        var result = await new GetStoredProfilesHandler(store, api).ExecuteAsync();

        Assert.True(result.IsSuccess(out var states));
        Assert.False(Assert.Single(states!).IsLoggedIn);
        Assert.Empty(api.Calls);
    }

    [Fact]
    public async Task FailingListing_MarksProfileLoggedOut()
    {
        var api = new FakeApi { Failing = { "b" } };

        var result = await new GetStoredProfilesHandler(FakeStore.With("a", "b"), api).ExecuteAsync();

        Assert.True(result.IsSuccess(out var states));
        // A listing that fails for one profile marks only that profile as logged out; the whole
        // result still succeeds.
        Assert.Equal([true, false], states!.Select(s => s.IsLoggedIn));
    }

    [Fact]
    public async Task StoreLoadError_ReachesCaller()
    {
        var error = new SimpleError("store down");

        var result = await new GetStoredProfilesHandler(new FakeStore { LoadError = error }, new FakeApi()).ExecuteAsync();

        Assert.True(result.IsError(out var returned));
        // Same, not Equal: the store's error instance itself reaches the caller, not a wrapped
        // copy.
        Assert.Same(error, returned);
    }
}
