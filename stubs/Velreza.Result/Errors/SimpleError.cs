// A small stand-in for the maker's result library Velreza.Result: only the members this project calls.
namespace Velreza.Result.Errors;

/// <summary>
/// An error that is just a message.
/// </summary>
public sealed class SimpleError : IError
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SimpleError"/> class.
    /// </summary>
    /// <param name="message">What went wrong.</param>
    public SimpleError(string message)
    {
        Message = message;
    }

    /// <inheritdoc />
    public string Message { get; }
}
