namespace Lorsatro
	{
	/// <summary>
	/// Represents the method that is executed when a value has be transformed
	/// from an object to another.
	/// </summary>
	/// <typeparam name="TInput">The type of the value to convert.</typeparam>
	/// <typeparam name="TOutput">The type of the converted value.</typeparam>
	/// <param name="input">The value to convert.</param>
	/// <param name="defaultValue">A default value to return when the input value is null.</param>
	public delegate TOutput ConverterWithDefault<TInput, TOutput>(TInput input, TOutput defaultValue);
}
