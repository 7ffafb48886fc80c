namespace Mivaza.Net.Client;

/// <summary>
/// Represents a set of possible query or form options.
/// </summary>
public struct Option<TType>
{
    /// <summary>
    /// The value.
    /// </summary>
    public TType Value { get; }

    /// <summary>
    /// Whether or not the value was set.
    /// </summary>
    internal bool IsSet { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="Option{TType}"/> class.
    /// </summary>
    /// <param name="value">The value.</param>
    public Option(TType value)
    {
        // IsSet is false only for default(Option), which tells an omitted value apart from a null
        // or default value passed explicitly.
        IsSet = true;
        Value = value;
    }

    /// <inheritdoc />
    public static implicit operator TType(Option<TType> option)
    {
        // An unset option converts to default(TType).
        return option.Value;
    }

    /// <inheritdoc />
    public static implicit operator Option<TType>(TType value)
    {
        // Every implicit conversion marks the option as set, even when the value is null.
        return new Option<TType>(value);
    }
}
