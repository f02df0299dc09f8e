/*
 * Checks ListRepositoriesHandler: repositories of all profiles, or of the ids given, come back in
 * store order. Profiles without a token, or whose listing fails, are skipped instead of failing
 * the call, while a store load error is returned unchanged.
 */
namespace Velreza.Gitnautica.Provider.Tests;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Result.Errors;

/// <summary>
/// Listing the repositories of all or some profiles.
/// </summary>
public sealed class ListRepositoriesHandlerTests
{
    [Fact]
    public async Task ListsRepositoriesOfAllProfiles()
    {
        var api = new FakeApi();

        var result = await new ListRepositoriesHandler(FakeStore.With("a", "b"), api).ExecuteAsync();

        Assert.True(result.IsSuccess(out var repos));
        Assert.Equal(["a-repo", "b-repo"], repos!.Select(r => r.Name));
        Assert.Equal(["a tok-a", "b tok-b"], api.Calls);
    }

    /// <summary>
    /// An empty id list means every profile. "C", "A" yields a and c in store order, so ids match
    /// without regard to case and their order does not matter. An unknown id is ignored.
    /// </summary>
    [Theory]
    [InlineData(new string[0], new[] { "a-repo", "b-repo", "c-repo" })]
    [InlineData(new[] { "C", "A" }, new[] { "a-repo", "c-repo" })]
    [InlineData(new[] { "b", "missing" }, new[] { "b-repo" })]
    public async Task FiltersProfilesByIds(string[] ids, string[] expected)
    {
        var result = await new ListRepositoriesHandler(FakeStore.With("a", "b", "c"), new FakeApi()).ExecuteAsync(ids);

        Assert.True(result.IsSuccess(out var repos));
        Assert.Equal(expected, repos!.Select(r => r.Name));
    }

    [Fact]
    public async Task SkipsProfilesWithoutTokenOrFailingListing()
    {
        var store = FakeStore.With("a", "b", "c", "d");
        store.Tokens.Remove("b");
        var api = new FakeApi { Failing = { "c" } };

        var result = await new ListRepositoriesHandler(store, api).ExecuteAsync();

        Assert.True(result.IsSuccess(out var repos));
        Assert.Equal(["a-repo", "d-repo"], repos!.Select(r => r.Name));
        // "b" is absent because, without a token, the provider is never called for it; "c" was
        // called but its failure was dropped.
        Assert.Equal(["a tok-a", "c tok-c", "d tok-d"], api.Calls);
    }

    [Fact]
    public async Task StoreLoadError_ReachesCaller()
    {
        var error = new SimpleError("store down");

        var result = await new ListRepositoriesHandler(new FakeStore { LoadError = error }, new FakeApi()).ExecuteAsync();

        Assert.True(result.IsError(out var returned));
        Assert.Same(error, returned);
    }
}
