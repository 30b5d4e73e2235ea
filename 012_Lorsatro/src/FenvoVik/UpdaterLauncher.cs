using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace FenvoVik
{
	/// <summary>
	/// Starts the updater (FenvoVik.exe, beside this assembly) for an application. Each value goes as one
	/// "/name:value" argument, read by Lorsatro.IO.CommandLineParser; each custom property as "/Property:key=value".
	/// It does not wait: the updater waits for the application to end before it replaces its files.
	/// </summary>
	public class UpdaterLauncher
	{
		#region Constants

		public const string UpdaterFileName = "FenvoVik.exe";

		#endregion

		#region Constructors

		public UpdaterLauncher(string appId, string appDirectory, string appEventName)
		{
			AppId = appId;
			AppDirectory = appDirectory;
			AppEventName = appEventName;
			CustomProperties = new Dictionary<string, string>();
		}

		#endregion

		#region Public Properties

		public string AppId { get; private set; }
		public string AppDirectory { get; private set; }
		public string AppEventName { get; private set; }
		public IDictionary<string, string> CustomProperties { get; private set; }
		public string MainAssembly { get; set; }
		public string PreUpdateCommand { get; set; }
		public string PostUpdateCommand { get; set; }

		#endregion

		#region Public Methods

		public bool Execute()
		{
			var updaterPath = Path.Combine(Path.GetDirectoryName(typeof(UpdaterLauncher).Assembly.Location), UpdaterFileName);

			var args = new StringBuilder();
			AppendArgument(args, "AppId", AppId);
			AppendArgument(args, "AppDirectory", AppDirectory);
			AppendArgument(args, "AppEvent", AppEventName);
			AppendArgument(args, "AppMainLib", MainAssembly);
			AppendArgument(args, "PreExec", PreUpdateCommand);
			AppendArgument(args, "PostExec", PostUpdateCommand);
			foreach (var property in CustomProperties)
			{
				AppendArgument(args, "Property", property.Key + "=" + property.Value);
			}

			var startInfo = new ProcessStartInfo(updaterPath, args.ToString()) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(updaterPath) };
			return Process.Start(startInfo) != null;
		}

		#endregion

		#region Private Methods

		private static void AppendArgument(StringBuilder args, string name, string value)
		{
			args.AppendFormat(" \"/{0}:{1}\"", name, value);
		}

		#endregion
	}
}
