/*
 * Adds to IViewDialog the non-modal display of a detail view and a Closed event.
 */
using System;
using Lorsatro.UI;
using Lorsatro.UI.ControlHelpers;

namespace Lorsatro.SELDATRA.UI {
	public interface IIULMViewDialog: IViewDialog
	{
		void ShowNonModal(string title, IView detailView);
		event EventHandler Closed;
	}
}
