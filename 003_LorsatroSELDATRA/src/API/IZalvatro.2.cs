using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection;

namespace Lorsatro.SELDATRA.Api
{
    /// <summary>
    /// The main class of Zalvatro API.
    /// </summary>
    [Guid("a6935d58-5651-439d-8de7-5dc5441136ce")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IZalvatro
    {
        /// <summary>
        /// Manages processing operations.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
        IProcessingEngine Processing { get; }

        /// <summary>
        /// Manages DCE Alerting.
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
        Lorsatro.SELDATRA.Api.Detection.IDetectionEngine Detection { get; }
        
        /// <summary>
        /// Gets the version of the software.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 2)]
		IVersion Version { get; }

        /// <summary>
        /// Gets the operational mode of the engine.
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 3)]
		ExecutionMode Mode { get; }

        /// <summary>
        /// Unlock the software with editor information and license key.
        /// </summary>
        /// <param name="editorName">The editor name.</param>
        /// <param name="softwareName">The software name.</param>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>True if the software has been successfully unlocked.</returns>
        [DispId(InteropId.DISPID_METHOD)]
        bool Unlock(string editorName, string softwareName, string licenseKey);

        /// <summary>
        /// Opens the dialog box 'About'.
        /// </summary>
        [DispId(InteropId.DISPID_METHOD + 1)]
        void ShowAbout();
        
    }

	/// <summary>
	/// Dispatch ids shared by the COM interfaces. Late-bound clients call members by these numbers,
	/// so changing a value breaks existing callers.
	/// </summary>
	public static class InteropId
	{
		public const int DISPID_ENUM = 1;
		/// <summary>
		/// DISPID_ENUM and DISPID_PROPERTY are both 1. IRootItem uses ENUM for Id and PROPERTY + 1
		/// for PriceNumber, so its ids still run 1, 2, 3 without a gap.
		/// </summary>
		public const int DISPID_PROPERTY = 1;
		/// <summary>
		/// Methods start at 128, so property ids counted up from 1 cannot collide with them. For
		/// example, IDeal reaches PROPERTY + 20 = 21.
		/// </summary>
		public const int DISPID_METHOD = 128;
	}
}
