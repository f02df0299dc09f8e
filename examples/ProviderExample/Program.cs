/*
 * Runs the library's five jobs once in a fixed order: it saves one profile per repositories
 * folder, prints the stored profiles, lists every repository, clones them under the clone folder,
 * then removes the first profile and prints again. All handlers share one in-memory store and one
 * folder API client, so each step sees what earlier saves and removals left there. Listing and
 * cloning find nothing unless profiles were saved first.
 */
namespace ProviderExample;

using Velreza.Gitnautica.Provider.Application;
using Velreza.Gitnautica.Provider.Domain;
using Velreza.Result;

/// <summary>
/// Plays the library's caller: wires the five handlers to this example's adapters and runs each job once.
/// </summary>
internal static class Program
{
    private static async Task<int> Main(string[] args)
    {
        // The clone folder and at least one repositories folder are required; this also keeps
        // ids[0] in range at the end.
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: dotnet run --project examples/ProviderExample -- <clone-folder> <repositories-folder>...");
            return 1;
        }

        var store = new InMemoryProfileStore();
        var api = new FolderProviderApiClient();
        ISaveProfile save = new SaveProfileHandler(store);
        IGetStoredProfiles getProfiles = new GetStoredProfilesHandler(store, api);
        IListRepositories listRepositories = new ListRepositoriesHandler(store, api);
        ICloneRepositories clone = new CloneRepositoriesHandler(new GitCloneRunner());
        IRemoveProfile remove = new RemoveProfileHandler(store);

        var cloneFolder = Path.GetFullPath(args[0]);
        var ids = new List<string>();
        foreach (var folder in args.Skip(1))
        {
            var url = Path.GetFullPath(folder);
            // Trimming first matters because a full path can end in a separator: "repos/" becomes
            // "/cwd/repos/", whose file name is empty, while the trimmed "/cwd/repos" gives the id
            // "repos". Two folders with the same last name get the same id, so the second save
            // replaces the first.
            var id = Path.GetFileName(Path.TrimEndingDirectorySeparator(url));
            ids.Add(id);
            var profile = new Profile { Id = id, Name = id, Provider = "local folder", Url = url };
            // The token is a fixed placeholder, since the folder client never reads it.
            Console.WriteLine($"save profile {id}: {Describe(await save.ExecuteAsync(profile, "example-token"))}");
        }

        await PrintProfilesAsync(getProfiles);

        var listed = await listRepositories.ExecuteAsync();
        Console.WriteLine($"list repositories: {Describe(listed)}");
        if (listed.IsSuccess(out var repositories))
        {
            foreach (var repository in repositories!)
            {
                Console.WriteLine($"  {repository.ProfileId}/{repository.Name} at {repository.CloneUrl}");
            }

            // Each profile gets its own subfolder, so repositories with the same name in different
            // profiles do not collide: clone folder "/out", profile "repos" and repository "x"
            // give "/out/repos/x".
            var specs = repositories!
                .Select(r => new CloneSpec { ProfileId = r.ProfileId, CloneUrl = r.CloneUrl, LocalPath = Path.Combine(cloneFolder, r.ProfileId, r.Name) })
                .ToList();
            var cloned = await clone.ExecuteAsync(specs);
            Console.WriteLine($"clone repositories: {Describe(cloned)}");
            if (cloned.IsSuccess(out var paths))
            {
                foreach (var path in paths!)
                {
                    Console.WriteLine($"  {path}");
                }
            }
        }

        // Removing the first profile shows, in the second printout, that its entry is gone while
        // the others remain.
        Console.WriteLine($"remove profile {ids[0]}: {Describe(await remove.ExecuteAsync(ids[0]))}");
        await PrintProfilesAsync(getProfiles);
        return 0;
    }

    private static async Task PrintProfilesAsync(IGetStoredProfiles getProfiles)
    {
        var result = await getProfiles.ExecuteAsync();
        Console.WriteLine($"stored profiles: {Describe(result)}");
        if (result.IsSuccess(out var states))
        {
            foreach (var state in states!)
            {
                Console.WriteLine($"  {state.Profile.Id}: {(state.IsLoggedIn ? "logged in" : "logged out")} ({state.Profile.Url})");
            }
        }
    }

    /// <summary>
    /// Taking the base Result lets it describe Result&lt;T&gt; values too, since the error check
    /// needs no value.
    /// </summary>
    private static string Describe(Result result) => result.IsError(out var error) ? $"error: {error.Message}" : "ok";
}
