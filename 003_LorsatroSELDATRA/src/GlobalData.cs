using System;
using System.IO;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA
{
	/// <summary>
	///     Global data container.
	/// </summary>
	public class GlobalData
	{
		/// <summary>
		/// Subfolder appended to both the machine-wide and the per-user data roots.
		/// </summary>
		private const string CommonRelativePath = "Lorsatro\\SELDATRA";

		#region Constructors and Destructors

		/// <summary>
		///     Prevents a default instance of the <see cref="GlobalData" /> class from being created.
		/// </summary>
		protected GlobalData() {}

		#endregion

		#region Public Properties

		/// <summary>
		///     Gets the application data path.
		///     (ex: C:\Documents and Settings\UserName\Application Data).
		/// </summary>
		// ReSharper disable once InconsistentNaming
		public static string AppDataPath
		{
			get
			{
				// Recomputed on every access. It is shared by all users of the machine, e.g.
				// C:\ProgramData\Lorsatro\SELDATRA.
				return FileUtils.EnforcePathExists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CommonRelativePath));
			}
		}

		/// <summary>
		///     Gets the url of the cloud service.
		///     (Hard-Coded).
		/// </summary>
		public static string BtpZalvatroUrl { get { return @"https://cloud.service.example"; } }

		/// <summary>
		///     Gets the url site 'lorsatro'.
		///     (Hard-Coded).
		/// </summary>
		public static string LorsatroUrl { get { return @"http://www.vendor.example"; } }

		/// <summary>
		///     Gets the local data path.
		///     (ex: C:\Documents and Settings\UserName\Local Settings\Application Data).
		/// </summary>
		public static string UserDataPath
		{
			get
			{
				// Per-user counterpart of AppDataPath, under local non-roaming application data.
				return FileUtils.EnforcePathExists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CommonRelativePath));
			}
		}
		#endregion
	}
}
