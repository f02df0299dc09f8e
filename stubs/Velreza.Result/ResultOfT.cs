// A small stand-in for the maker's result library Velreza.Result: only the members this project calls.
namespace Velreza.Result;

using Velreza.Result.Errors;

/// <summary>
/// A <see cref="Result"/> that also carries a value on success.
/// </summary>
/// <typeparam name="T">The value's type.</typeparam>
public sealed class Result<T> : Result
{
    private readonly T? _value;

    /// <summary>
    /// Initializes a new instance of the <see cref="Result{T}"/> class.
    /// </summary>
    /// <param name="value">The value on success.</param>
    /// <param name="error">The error, or null on success.</param>
    internal Result(T? value, IError? error)
        : base(error)
    {
        _value = value;
    }

    /// <summary>
    /// Tells whether the operation succeeded, and hands out its value.
    /// </summary>
    /// <param name="value">The value on success, otherwise the default.</param>
    /// <returns>True on success.</returns>
    public bool IsSuccess(out T? value)
    {
        value = _value;
        return IsSuccess();
    }
}
