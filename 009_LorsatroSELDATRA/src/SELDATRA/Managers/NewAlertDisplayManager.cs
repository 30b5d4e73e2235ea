using Lorsatro.SELDATRA.Api;
using IDetectionEngine = Lorsatro.SELDATRA.API.Detection.IDetectionEngine;
using Lorsatro.SELDATRA.Detection.Ui;
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using ServiceWrapper = Lorsatro.SELDATRA.API.Detection.IDetectionEngine;
using Lorsatro.SELDATRA.UI.Detection;

namespace SELDATRA.Managers
{
    /// <summary>
    /// Keeps the open alert pop-ups in display order; each pop-up's index is its stacking slot,
    /// passed to Initialize on creation and to ReLocate after a removal.
    /// </summary>
    public class NewAlertDisplayManager : Collection<frmEventPopUp>
    {
        private readonly IDetectionEngine _de;
        private readonly bool _isComCall;
        private readonly ServiceWrapper _wrapper;
        private frmEventPopUp _alertAffairs;

        /// <summary>
        /// Indique si les alertes affichées doivent être épinglées (ne pas fermer automatiquement)
        /// </summary>
        private bool _isPinned;

        /// <summary>
        /// Detection-engine mode: the Zalvatro home page link is read from this engine, so it must
        /// not be null when the COM mode flag is false.
        /// </summary>
        public NewAlertDisplayManager(IDetectionEngine engine)
        {
            IsPinned = false;

            _de = engine;
        }

        /// <summary>
        /// COM mode: links come from the service wrapper, and the detection engine stays null.
        /// </summary>
        public NewAlertDisplayManager(ServiceWrapper wrapper, bool isComCall)
        {
            IsPinned = false;
            _wrapper = wrapper;
            _isComCall = isComCall;
        }

        /// <summary>
        /// Indique ou modifie si les alertes affichées doivent être épinglées (ne pas fermer automatiquement)
        /// </summary>
        public bool IsPinned
        {
            get { return _isPinned; }

            set
            {
                _isPinned = value;

                // Unpinning closes every open pop-up, and each close removes its entry through
                // ctrl_Disposed, so the loop iterates over a copy instead of this collection.
                if (!_isPinned)
                {
                    // Dans une première étape, on crée une liste temporaire pour contourner le bug d'invalidation de la collection après une suppression (comportement normal)
                    var controls = new List<frmEventPopUp>();
                    controls.AddRange(this);

                    foreach (var ctrl in controls)
                    {
                        ctrl.Close();
                    }
                }
                else
                {
                    // Dans une première étape, on crée une liste temporaire pour contourner le bug d'invalidation de la collection après une suppression (comportement normal)
                    var controls = new List<frmEventPopUp>();
                    controls.AddRange(this);

                    foreach (var ctrl in controls)
                    {
                        ctrl.IsPinned = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only one count widget exists at a time; later calls reuse it. Its name "frmWidget" lets
        /// ctrl_Disposed clear the cached reference.
        /// </summary>
        public void DisplayCountNewAlert(int count, string link, bool isNew)
        {
            if (_alertAffairs == null)
            {
                _alertAffairs = CreateContainer(EnumUpdateType.New);
                _alertAffairs.Name = "frmWidget";
            }

            _alertAffairs.ShowAlert(count, link, isNew,_isComCall);
            // This handler is attached again on every call to the reused widget, so Remove and the
            // relocation loop run once per attachment when it is disposed.
            _alertAffairs.Disposed += ctrl_Disposed;
        }

        /// <summary>
        /// Permet d'afficher un message d'erreur dans une popup
        /// </summary>
        public void DisplayErrorAlert(string operation, Exception ex)
        {
            // The pop-up is always left unpinned, even when the manager is pinned.
            var exceptionControl = CreateContainer(EnumUpdateType.Error);
            exceptionControl.IsPinned = false;

            ((ucSimpleMessage)exceptionControl.ucAlertCtrl).HandledException = ex;

            exceptionControl.ShowAlert(operation, ex.Message,_isComCall);
            exceptionControl.Disposed += ctrl_Disposed;
        }

        /// <summary>
        /// Permet d'afficher une alerte zalvatro dans une popup
        /// </summary>
        public void DisplayZalvatroAlert(string Message)
        {
            // A pop-up with the same text is reused instead of stacking duplicates; a different
            // text opens a new one.
            var zalvatroMsg =
                this.Where(x => x.Type == EnumUpdateType.ZalvatroMessage && x.Message == Message).FirstOrDefault();

            if (zalvatroMsg == null)
            {
                zalvatroMsg = CreateContainer(EnumUpdateType.ZalvatroMessage);
            }

            if (!_isComCall)
            {
                zalvatroMsg.ZalvatroMessageUrl = _de.WebSite.HomePageUrl;
            }
            else
            {
                zalvatroMsg.ZalvatroMessageUrl = _wrapper.WebSite.HomePageUrl;
            }

            zalvatroMsg.ShowAlert("Message Zalvatro", Message,_isComCall);
           
            zalvatroMsg.Disposed += ctrl_Disposed;
        }

        public void DisplayUpdateAlert(string Message)
        {
            // At most one update pop-up is kept, whatever the message; the Message argument is not
            // shown.
            var zalvatroMsg =
                this.Where(x => x.Type == EnumUpdateType.SoftwareUpdate).FirstOrDefault();

            if (zalvatroMsg == null)
            {
                zalvatroMsg = CreateContainer(EnumUpdateType.SoftwareUpdate);
            }

            zalvatroMsg.ShowAlert("Mise à jour", "Une nouvelle mise à jour est disponible"
                                               + Environment.NewLine
                                               + "<color=195,58,2> >> Télécharger la mise à jour</color>",_isComCall);

            zalvatroMsg.Disposed += ctrl_Disposed;
        }

        /// <summary>
        /// Permet de creer un panel d'alerte
        /// </summary>
        /// <param name="type">Type de l'alerte</param>
        private frmEventPopUp CreateContainer(EnumUpdateType type)
        {
            // Count is read before Add, so the new pop-up takes the next free slot: with two
            // pop-ups open it gets index 2.
            var c = new frmEventPopUp();
            c.Initialize(Count, type);
            c.IsPinned = IsPinned;
            c.BringToFront();

            Add(c);

            return c;
        }

        private void ctrl_Disposed(object sender, EventArgs e)
        {
            // Removing shifts later pop-ups down one index; the loop below moves each to the slot
            // matching its new index, e.g. closing slot 0 of three moves the others to 0 and 1.
            Remove((frmEventPopUp) sender);

            // Si on supprime le widget de notification, il faut reset pour pouvoir ajouter un nouveaux widget de notification
            if (((Control) sender).Name == "frmWidget")
            {
                _alertAffairs = null;
            }

            var n = Count;
            for (var i = 0; i < n; i++)
            {
                this[i].ReLocate(i);
            }
        }
    }
}
