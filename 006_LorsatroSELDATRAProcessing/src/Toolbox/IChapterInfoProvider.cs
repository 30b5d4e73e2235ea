namespace Lorsatro.SELDATRA.Processing.Toolbox
{
	/// <summary>
	/// Provides information about a chapter tree item
	/// </summary>
	public interface IChapterInfoProvider
	{
		/// <summary>
		/// Gets the information about the price and number and the designation, or returns false it the selected chapter is not valid
		/// </summary>
		/// <param name="priceNumber">the price and number information</param>
		/// <param name="designation">the designation</param>
		/// <returns>a value indicating if the returned information are valid, true if yes, false otherwise</returns>
		bool GetPriceNumberDesignation(out string priceNumber, out string designation);
	}
}
