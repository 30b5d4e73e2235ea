/*
 * Shows pop-up notifications over a parent form and can limit how many are on screen at once. Each
 * Show method builds an AlertControl with its own click action and wires the same three handlers.
 * It then either adds the control to this collection and shows it, or parks it in a waiting list
 * when the cap is reached. Closing an alert removes and disposes its control, and the dispose
 * handler then shows waiting alerts in queue order until the cap is reached again.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;
using SELDATRA.Properties;
using Microsoft.Win32;
using DevExpress.XtraBars.Alerter;

#endregion

namespace SELDATRA.Managers
{
/// <summary>
/// Pairs a built alert control with the content it will show, so a queued alert can later be shown
/// exactly as it was built.
/// </summary>
public struct WaitingAlert
{
    public AlertControl Alert;
    public AlertInfo Info;

    public WaitingAlert(AlertControl alert, AlertInfo info)
    {
        Alert=alert;
        Info=info;
    }
}

/// <summary>
/// The base collection's Count is the number of alerts currently shown, which is compared with
/// MaxDisplayedAlert to decide whether a new alert appears now or waits.
/// </summary>
public class AlertDisplayManager : Collection<AlertControl>
{
    public AlertDisplayManager(Form parent)
    {
        IsPinned=false;
        _parent=parent;
        MaxDisplayedAlert=0;
    }

    #region Alerters management

    /// <summary>
    /// Zero, the value the constructor sets, means no cap: every alert is shown at once and none is
    /// queued.
    /// </summary>
    public int MaxDisplayedAlert { get; set; }

    /// <summary>
    /// Read as each alert form loads, so a change only affects alerts loaded afterwards.
    /// </summary>
    public bool IsPinned { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// With a cap of 3 and three alerts showing, a fourth goes to the waiting list and appears once
    /// one of the three closes. With a null or empty url, clicking the alert starts nothing.
    /// </summary>
    public void ShowAlert(string caption, string text, string url)
    {
        var alert=new AlertControl();
        var info=new AlertInfo(caption, text, null, Resources.Logo_Small);

        alert.FormLoad+=alert_FormLoad;
        alert.FormClosing+=alert_FormClosing;
        alert.Disposed+=alert_Disposed;
        alert.AllowHtmlText=true;
        if(!string.IsNullOrEmpty(url))
            alert.AlertClick+=(c, d) =>
            {
                // UseShellExecute makes the shell open the url with its associated handler instead
                // of running it as an executable path.
                var browserProcess=new Process {StartInfo={FileName=url, UseShellExecute=true}};
                browserProcess.Start();
            };
        if(MaxDisplayedAlert != 0)
        {
            if(Count < MaxDisplayedAlert)
            {
                Add(alert);
                alert.Show(_parent, info);
            }
            else
                _waitingItems.Add(new WaitingAlert(alert, info));
        }
        else
        {
            Add(alert);
            alert.Show(_parent, info);
        }
    }

    /// <summary>
    /// Clicking the alert opens a modal diagnostic dialog built from the exception.
    /// </summary>
    public void ShowErrorAlert(Exception ex, Form parent)
    {
        var alert=new AlertControl();
        var info=new AlertInfo("Erreur", "Une Erreur est survenue", null, Resources.Error);

        alert.FormLoad+=alert_FormLoad;
        alert.FormClosing+=alert_FormClosing;
        alert.Disposed+=alert_Disposed;
        alert.AllowHtmlText=true;
        alert.AlertClick+=(c, d) =>
        {
            var diag=new frmDiagnostic(ex);
            diag.ShowDialog();
        };
        if(MaxDisplayedAlert != 0)
        {
            if(Count < MaxDisplayedAlert)
            {
                Add(alert);
                alert.Show(_parent, info);
            }
            else
                _waitingItems.Add(new WaitingAlert(alert, info));
        }
        else
        {
            Add(alert);
            alert.Show(_parent, info);
        }
    }

    /// <summary>
    /// Clicking the alert opens a modal diagnostic dialog built from the message text.
    /// </summary>
    public void ShowErrorAlert(string caption, string message, Form parent)
    {
        var alert=new AlertControl();
        var info=new AlertInfo(caption, message, null, Resources.Error);

        alert.FormLoad+=alert_FormLoad;
        alert.FormClosing+=alert_FormClosing;
        alert.Disposed+=alert_Disposed;
        alert.AllowHtmlText=true;
        alert.AlertClick+=(c, d) =>
        {
            var diag=new frmDiagnostic(message);
            diag.ShowDialog();
        };
        if(MaxDisplayedAlert != 0)
        {
            if(Count < MaxDisplayedAlert)
            {
                Add(alert);
                alert.Show(_parent, info);
            }
            else
                _waitingItems.Add(new WaitingAlert(alert, info));
        }
        else
        {
            Add(alert);
            alert.Show(_parent, info);
        }
    }

    public void ShowUpdateAlert()
    {
        var alert=new AlertControl();
        var info=new AlertInfo("Mise à jour", "Une mise à jour est disponible, cliquez ici pour l'effectuer", null,
            Resources.Logo_Small);

        alert.FormLoad+=alert_FormLoad;
        alert.FormClosing+=alert_FormClosing;
        alert.Disposed+=alert_Disposed;
        alert.AllowHtmlText=true;
        // Clicking the alert starts the update through UpdaterHandler.
        alert.AlertClick+=(c, d) => { UpdaterHandler.Update(); };
        if(MaxDisplayedAlert != 0)
        {
            if(Count < MaxDisplayedAlert)
            {
                Add(alert);
                alert.Show(_parent, info);
            }
            else
                _waitingItems.Add(new WaitingAlert(alert, info));
        }
        else
        {
            Add(alert);
            alert.Show(_parent, info);
        }
    }

    #endregion

    #region EventsHandlers

    private void alert_FormLoad(object sender, AlertFormLoadEventArgs e)
    {
        if(e != null)
        {
            //Pin the alert if the alert is pinned
            e.Buttons.PinButton.SetDown(IsPinned);
            e.AlertForm.ShowIcon=true;
        }
    }

    private void alert_Disposed(object sender, EventArgs e)
    {
        // Waiting alerts are shown in the order they were queued, until the collection is full
        // again.
        if(_waitingItems.Count != 0)
        {
            // A copy is iterated because entries are removed from _waitingItems inside the loop,
            // and removing from the list being enumerated would throw.
            var manto=new List<WaitingAlert>(_waitingItems);
            foreach(var ac in manto)
                if(Count < MaxDisplayedAlert)
                {
                    Add(ac.Alert);
                    ac.Alert.Show(_parent, ac.Info);
                    _waitingItems.Remove(ac);
                }
        }
    }

    /// <summary>
    /// Removing before disposing lowers Count first, so when Dispose raises Disposed,
    /// alert_Disposed already sees the free slot and can show a waiting alert.
    /// </summary>
    private void alert_FormClosing(object sender, AlertFormClosingEventArgs e)
    {
        if(e.AlertForm != null)
        {
            var alertForm=e.AlertForm;
            Remove(alertForm.AlertControl);
            alertForm.AlertControl.Dispose();
        }
    }

    #endregion

    private string GetDefaultBrowserPath()
    {
        const string key=@"htmlfile\shell\open\command";
        var registryKey=Registry.ClassesRoot.OpenSubKey(key, false);
        return ((string) registryKey.GetValue(null, null)).Split('"')[1];
    }

    #region Variables

    private readonly Form _parent;

    /// <summary>
    /// Alerts built while the cap was reached, in arrival order. It only fills when
    /// MaxDisplayedAlert is not zero.
    /// </summary>
    private readonly List<WaitingAlert> _waitingItems=new List<WaitingAlert>();

    #endregion
}
}
