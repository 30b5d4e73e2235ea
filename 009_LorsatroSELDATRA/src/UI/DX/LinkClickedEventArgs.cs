/*
 * Event data for a clicked link, whose Link property returns the base Data string.
 */
using System;

namespace Lorsatro.SELDATRA.UI.DX
{
	public class LinkClickedEventArgs : EventArgs<string>
	{
		public LinkClickedEventArgs(string link)
			: base(link)
		{
		}


		public string Link
		{
			get
			{
				return base.Data;
			}
		}
	}
}
