namespace Lorsatro.SELDATRA.UI {
	using System;
	using Lorsatro.SELDATRA.Api;
	using Lorsatro.SELDATRA.Api.Detection.Domain;
	using Lorsatro.UI;
    using Lorsatro.SELDATRA.Api.Detection;
    using System.Runtime.InteropServices;

#if OTHER_LINE // IDocumentViewer, IWizardView, IProxyConfigurationDialog: the main-line copies in Lorsatro.SELDATRA.UI.cs are built
	/// <summary>
	/// IDocumentViewer extends IView, and its own members start at DispId 128.
	/// </summary>
	[Guid("15a10ab3-ba7d-46c7-bd9e-37c1cdb1d643")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDocumentViewer : IView {
		[DispId(128)]
		void Show(IProject project);
		[DispId(129)]
		bool NavigateTo(IProject project, string workItemID, ComDocumentType documentType);
	}
#endif

	/// <summary>
	/// Pop-ups are stacked on screen by their order value; ReLocate moves a pop-up to a new
	/// position in that stack.
	/// </summary>
	public interface IEventPopUpDialog
	{
		event EventHandler Disposed;		
		bool IsPinned { get; set; }
		string ZalvatroMessageUrl { get; set; }
		/// <summary>
		/// Retourne le type de message d'alerte associée à cette fenêtre
		/// </summary>
		EnumUpdateType Type { get; }
		/// <summary>
		/// Retourne le message associée à cette fenêtre
		/// </summary>
		string Message { get; }
		/// <summary>
		/// The isComCall flag marks calls made through COM.
		/// </summary>
		void ShowAlert(string title, string message, bool isComCall);
		/// <summary>
		/// This overload reports a count with a link, and isNew flags new items.
		/// </summary>
		void ShowAlert(int count, string link, bool isNew, bool isComCall);
		/// <summary>
		/// The order value sets the pop-up's screen slot and type sets its alert kind.
		/// </summary>
		void Initialize(int order, EnumUpdateType type);
		void SetName(string name);
		string GetName();		
		void ReLocate(int order);
		void CloseDialog();
		void BringDlgToFront();
		void SetAlertHandledException(Exception ex);
	}

#if OTHER_LINE
	public interface IWizardView :IView
	{
		void Close();
		void UpdateCommands();
		void ShowStage(IView view);
		void ShowTitle(string title);
	}
	
#endif
	public interface IDetectionUserPreferencesDialog 
	{		
		void Initialize(IDetectionUserConfig userConfig);		
		bool Display();
	}
	
#if OTHER_LINE
	public interface IProxyConfigurationDialog 
	{
		void Initialize(IProxySettings settings);		
		void Display();
	}
#endif
	
	public interface IDealToProcessDialog
	{
		/// <summary>
		/// isMultipleImport is passed in at initialization, before Display is called.
		/// </summary>
		void Initialize(IDetectionConfig config, bool isMultipleImport);
        Lorsatro.SELDATRA.API.Detection.IDealCollection DealsToIntegrate { get; }
		void Display();
	}
}
