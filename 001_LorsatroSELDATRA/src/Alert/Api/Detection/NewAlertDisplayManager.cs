/*
 * Keeps the pop-up dialogs currently on screen as a collection and decides, for each kind of
 * alert, whether to reuse an open dialog or create a new one. New dialogs come from the resolver,
 * take their position from how many are already open, inherit the current pin state and are added
 * here; each one's Disposed event removes it and renumbers the rest. The count widget for deals is
 * held separately so repeated counts update one dialog. The source of the Zalvatro link depends on
 * which constructor built the object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.Api.Detection;
using ServiceWrapper = Lorsatro.SELDATRA.API.Detection.IDetectionEngine;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Alert.Api.Detection
{
    public class NewAlertDisplayManager : Collection<IEventPopUpDialog>
    {
        private readonly IDetectionEngine _de;
        private readonly bool _isComCall;
        private readonly ServiceWrapper _wrapper;
        private IEventPopUpDialog _alertAffairs;
        /// <summary>
        /// Shared pin state, copied into every dialog created while it is set.
        /// </summary>
        private bool _isPinned;

        /// <summary>
        /// Set through this constructor, _wrapper stays null; it serves the non-COM path, where
        /// Zalvatro messages take the home page from the engine.
        /// </summary>
        public NewAlertDisplayManager(IDetectionEngine engine)
        {
            IsPinned = false;
            _de = engine;
        }

        public NewAlertDisplayManager(ServiceWrapper wrapper, bool isComCall)
        {
            IsPinned = false;
            _wrapper = wrapper;
            _isComCall = isComCall;
        }

        public bool IsPinned
        {
            get { return _isPinned; }
            // Setting false closes every open dialog and setting true pins the open ones; both
            // loop over a copy so the loop keeps working if a dialog leaves this collection while
            // it is being closed.
            set
            {
                _isPinned = value;
                if (!_isPinned)
                {
                    var copy = new List<IEventPopUpDialog>();
                    copy.AddRange(this);
                    foreach (IEventPopUpDialog item in copy)
                    {
                        item.CloseDialog();
                    }
                }
                else
                {
                    var copy = new List<IEventPopUpDialog>();
                    copy.AddRange(this);
                    foreach (IEventPopUpDialog item in copy)
                    {
                        item.IsPinned = true;
                    }
                }
            }
        }

        public void DisplayCountNewAlert(Int32 count, String link, Boolean isNew)
        {
            // The widget is created once and named "frmWidget" so ctrl_Disposed can tell when it
            // goes away and clear this reference, letting the next count build a fresh one.
            if (_alertAffairs == null)
            {
                _alertAffairs = CreateContainer(EnumUpdateType.New);
                _alertAffairs.SetName("frmWidget");
            }
            _alertAffairs.ShowAlert(count, link, isNew, _isComCall);
            _alertAffairs.Disposed += ctrl_Disposed;
        }

        public void DisplayErrorAlert(String operation, Exception ex)
        {
            // Error alerts are never reused: each call opens another unpinned dialog, whatever the
            // manager's pin state.
            IEventPopUpDialog alertContainer = CreateContainer(EnumUpdateType.Error);
            alertContainer.IsPinned = false;
            alertContainer.SetAlertHandledException(ex);
            alertContainer.ShowAlert(operation, ex.Message, _isComCall);
            alertContainer.Disposed += ctrl_Disposed;
        }

        public void DisplayZalvatroAlert(String Message)
        {
            // An open message dialog is reused only when both type and text match, so a message
            // with different text gets its own dialog.
            IEventPopUpDialog alertContainer =
                this.Where(x =>
                    x.Type == EnumUpdateType.ZalvatroMessage &&
                    x.Message == Message).FirstOrDefault();
            if (null == alertContainer)
                alertContainer = CreateContainer(EnumUpdateType.ZalvatroMessage);


            // Objects built by the COM-call constructor read the home page through _wrapper, and
            // others read it through _de.
            if (false == _isComCall)
                alertContainer.ZalvatroMessageUrl = _de.WebSite.HomePageUrl;
            else
                alertContainer.ZalvatroMessageUrl = _wrapper.WebSite.HomePageUrl;

            alertContainer.ShowAlert("Message Zalvatro", Message, _isComCall);
            alertContainer.Disposed += ctrl_Disposed;
        }

        public void DisplayUpdateAlert(String Message)
        {
            // At most one update dialog is kept: any open SoftwareUpdate dialog is shown again
            // rather than a second one being opened.
            IEventPopUpDialog alertContainer =
                this.Where(x =>
                    x.Type == EnumUpdateType.SoftwareUpdate).FirstOrDefault();

            if (null == alertContainer)
                alertContainer = CreateContainer(EnumUpdateType.SoftwareUpdate);

            alertContainer.ShowAlert("Mise à jour",
                "Une nouvelle mise à jour est disponible"
                + Environment.NewLine + "<color=195,58,2> >> Télécharger la mise à jour</color>", _isComCall);

            alertContainer.Disposed += ctrl_Disposed;
        }

        private IEventPopUpDialog CreateContainer(EnumUpdateType type)
        {
            var alertContainer = Resolver.Resolve<IEventPopUpDialog>();
            // Count is read before Add, so the new dialog gets the next free slot: with two
            // dialogs open, it is initialized with 2.
            alertContainer.Initialize(Count, type);
            alertContainer.IsPinned = IsPinned;
            alertContainer.BringDlgToFront();
            Add(alertContainer);
            return alertContainer;
        }

        private void ctrl_Disposed(object sender, EventArgs e)
        {
            // After removal the remaining dialogs are renumbered by their new index; for example,
            // if slots 0, 1 and 2 are open and 1 closes, the others move to 0 and 1.
            Remove((IEventPopUpDialog) sender);
            if (((IEventPopUpDialog) sender).GetName() == "frmWidget")
            {
                _alertAffairs = null;
            }
            for (Int32 pos = 0, alertCount = Count; pos < alertCount; pos++)
            {
                this[pos].ReLocate(pos);
            }
        }
    }
}
