// A small stand-in for the maker's result library Velreza.Result: only the members this project calls.
namespace Velreza.Result.Errors;

/// <summary>
/// An error that a failed <see cref="Result"/> carries.
/// </summary>
public interface IError
{
    /// <summary>
    /// Gets what went wrong, for a reader.
    /// </summary>
    string Message { get; }
}
