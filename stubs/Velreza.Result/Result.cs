// A small stand-in for the maker's result library Velreza.Result: only the members this project calls.
namespace Velreza.Result;

using System.Diagnostics.CodeAnalysis;
using Velreza.Result.Errors;

/// <summary>
/// The outcome of an operation: success, or failure with one error.
/// </summary>
public class Result
{
    private readonly IError? _error;

    /// <summary>
    /// Initializes a new instance of the <see cref="Result"/> class; a null error means success.
    /// </summary>
    /// <param name="error">The error, or null on success.</param>
    private protected Result(IError? error)
    {
        _error = error;
    }

    /// <summary>
    /// Creates a successful result.
    /// </summary>
    /// <returns>A success.</returns>
    public static Result Success() => new(null);

    /// <summary>
    /// Creates a failed result.
    /// </summary>
    /// <param name="error">What went wrong.</param>
    /// <returns>A failure carrying the error.</returns>
    public static Result Error(IError error) => new(error);

    /// <summary>
    /// Creates a successful result carrying a value.
    /// </summary>
    /// <typeparam name="T">The value's type.</typeparam>
    /// <param name="value">The value.</param>
    /// <returns>A success carrying the value.</returns>
    public static Result<T> Success<T>(T value) => new(value, null);

    /// <summary>
    /// Creates a failed result that would have carried a value.
    /// </summary>
    /// <typeparam name="T">The value's type.</typeparam>
    /// <param name="error">What went wrong.</param>
    /// <returns>A failure carrying the error.</returns>
    public static Result<T> Error<T>(IError error) => new(default, error);

    /// <summary>
    /// Tells whether the operation succeeded.
    /// </summary>
    /// <returns>True on success.</returns>
    public bool IsSuccess() => _error is null;

    /// <summary>
    /// Tells whether the operation failed, and hands out its error.
    /// </summary>
    /// <param name="error">The error on failure, otherwise null.</param>
    /// <returns>True on failure.</returns>
    public bool IsError([NotNullWhen(true)] out IError? error)
    {
        error = _error;
        return error is not null;
    }
}
