/*
 * Converts an input and is also given a default value it may return.
 */
namespace Lorsatro
{
    public delegate TOutput ConverterWithDefault<TInput, TOutput>(TInput input, TOutput defaultValue);
}
