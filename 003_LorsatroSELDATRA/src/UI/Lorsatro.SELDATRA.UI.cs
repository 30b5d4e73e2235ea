/*
 * Declares the interface contracts of the user interface layer: a wizard view, deal dialogs, a
 * deal detail view, COM-visible document viewers, proxy and settings dialogs, account views, an
 * alert manager and a message box. Most are small interfaces with one Display or Show entry point
 * that takes the data to present, such as an ExecContext, a deal process, a deal identifier or a
 * project. Three deal dialogs also expose a DealsToIntegrate collection. IIULMViewDialog and
 * IDocumentViewerForm add a Closed event, and IAlertManager raises UserRequestAction.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.Structure;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.UI;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.UI
{
    /// <summary>
    /// Built on IView, so a wizard also inherits Wait, and each stage it shows through ShowStage is
    /// itself an IView.
    /// </summary>
    public interface IWizardView : Lorsatro.UI.IView
    {
        void Close();
        void UpdateCommands();
        void ShowStage(Lorsatro.UI.IView view);
        void ShowTitle(string title);
    }
    public interface IDealsWithAvailableDIEDialog
    {
        Lorsatro.SELDATRA.API.Detection.IDealCollection DealsToIntegrate { get; }
        void Display(ExecContext context);
    }
    public interface IValidateDealProcessDialog
    {
        bool Display(Lorsatro.SELDATRA.API.Detection.IDealProcess dealProcess, ValidateDealProcessHandler handler);
    }
    /// <summary>
    /// Receives the deal process and a password and returns a bool; both validate-deal Display
    /// methods take one, so the check is supplied by whoever calls them.
    /// </summary>
    public delegate bool ValidateDealProcessHandler(Lorsatro.SELDATRA.API.Detection.IDealProcess dealProcess, string password);
    /// <summary>
    /// Internal, so it can be used only inside this assembly; ValidateAction returns its own bool
    /// apart from the handler given to Display.
    /// </summary>
    internal interface IValidateDealProcessView : Lorsatro.UI.IView
    {
        void Display(Lorsatro.SELDATRA.API.Detection.IDealProcess dealProcess, ValidateDealProcessHandler handler);
        bool ValidateAction();
    }
    public interface INewDealsDialog
    {
        Lorsatro.SELDATRA.API.Detection.IDealCollection DealsToIntegrate { get; }
        void Display(ExecContext context);
    }
    /// <summary>
    /// IWindow and IView are listed again though IViewDialog already brings them in, which changes
    /// nothing; ShowNonModal returns nothing, unlike the inherited Show, which returns a bool.
    /// </summary>
    public interface IIULMViewDialog : Lorsatro.UI.IViewDialog, Lorsatro.UI.IWindow, Lorsatro.UI.IView
    {
        void ShowNonModal(string title, Lorsatro.UI.IView detailView);
        event EventHandler Closed;
    }
    public interface IUpdatedDealsDialog
    {
        void Display(ExecContext context);
    }
    public interface ISelectedDealsDialog
    {
        Lorsatro.SELDATRA.API.Detection.IDealCollection DealsToIntegrate { get; }
        void Display(ExecContext context);
    }
    /// <summary>
    /// IDealDetailView.Display returns one of these; None is 0, the default value of the enum.
    /// </summary>
    public enum DealAction : int
    {
        None = 0,
        Select = 1,
        Import = 2,
        Delete = 3
    }
    public interface IDealDetailView
    {
        DealAction Display(int dealId, Lorsatro.SELDATRA.API.Detection.DealUIOptions options);
    }
    /// <summary>
    /// Dispatch-only COM interface: clients call members by DispId 128 and 129, so changing the
    /// Guid or these ids breaks existing COM clients; project arguments are marshalled as
    /// IDispatch.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("15a10ab3-ba7d-46c7-bd9e-37c1cdb1d643")]
    public interface IDocumentViewer : Lorsatro.UI.IView
    {
        [DispId(128)]
        void Show([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project);
        [DispId(129)]
        bool NavigateTo([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project, string workItemID, Lorsatro.SELDATRA.API.Processing.ComDocumentType documentType);
    }
    public interface IDocumentViewerForm
    {
        void Display(Lorsatro.SELDATRA.API.Processing.IProject project, string workItemId, Lorsatro.SELDATRA.API.Processing.ComDocumentType docType);
        event System.EventHandler Closed;
    }
    /// <summary>
    /// Separate dispatch interface with its own Guid, so its DispId 128 does not clash with the one
    /// in IDocumentViewer.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("58971e8c-a1ce-459c-b5c0-c0D20A189A6C")]
    public interface IDCEDocumentViewer
    {
        [DispId(128)]
        void ShowDocument(Lorsatro.SELDATRA.API.Detection.DCEFileType dceFileType);
    }
    public interface IProxyConfigurationDialog
    {
        void Display();
        void Initialize(Lorsatro.SELDATRA.API.Detection.IProxySettings settings);
    }
    public interface IViewDCEDocumentsDialog
    {
        void Display();
    }
    public delegate void UserRequestEventHandler(object sender, UserRequestEventArgs args);
    /// <summary>
    /// Values are fixed explicitly from 0 to 4, so reordering the members keeps their numbers.
    /// </summary>
    public enum UserRequestType : int
    {
        ListNewDeals = 0,
        ListUpdatedDeals = 1,
        ListDealsWithAvailableDIE = 2,
        ZalvatroMessage = 3,
        ActivateTrialAccount = 4
    }
    public interface IAlertManager
    {
        void ShowStarterAlert(Lorsatro.SELDATRA.API.Detection.IZalvatroAlert alert);
        void ShowTrialAlert(Lorsatro.SELDATRA.API.Detection.IZalvatroAlert alert);
        void ShowFullAlert(Lorsatro.SELDATRA.API.Detection.IZalvatroAlert alert);
        void ShowZalvatroMessage(Lorsatro.SELDATRA.API.Detection.IZalvatroMessage message);
        void ShowAvailableUpdate();
        event UserRequestEventHandler UserRequestAction;
    }
    public interface IUserSettingsView
    {
        bool Display(UserSettingsActiveTab activeTab);
    }
    /// <summary>
    /// IUserSettingsView.Display takes one of these as its activeTab argument; Default is 0.
    /// </summary>
    public enum UserSettingsActiveTab : int
    {
        Default = 0,
        General = 1,
        Connexion = 2
    }
    /// <summary>
    /// Returns an ExecResult, while the confirmation and credentials views below return only a
    /// bool.
    /// </summary>
    public interface IRequestFullAccountView
    {
        Lorsatro.SELDATRA.API.ExecResult Display();
    }
    public interface IActivateTrialAccountView
    {
        Lorsatro.SELDATRA.API.ExecResult Display();
    }
    public interface IConfirmTrialAccountActivationView
    {
        bool Display();
    }
    public interface IConfirmFullAccountActivationView
    {
        bool Display();
    }
    public interface IFullAccountCredentialsView
    {
        bool Display();
    }
    /// <summary>
    /// Internal interface with one method for each of three message levels: information, warning
    /// and error.
    /// </summary>
    internal interface IMessageBox
    {
        void ShowInformation(string text);
        void ShowWarning(string text);
        void ShowError(string text);
    }
}
