using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente une valeur provenant d'un champ d'un élément du métré.
	/// </summary>
	/// <typeparam name="T">Le type de la valeur.</typeparam>
	[ComVisible(false)]
	public interface IValue<T>
	{
		/// <summary>
		/// Obtient la valeur du champ.
		/// </summary>
		T Value { get; }
	}

	/// <summary>
	/// Every typed value interface maps Value to id 1, so a client reads any value the same way.
	/// </summary>
	internal static class ValueInterop
	{
		public const int DISPID_VALUE = 1;
	}

}
