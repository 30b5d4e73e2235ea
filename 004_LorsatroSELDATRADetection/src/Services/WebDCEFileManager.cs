/*
 * Gets a deal's DCE documents as local PDF files, caching each one under the deal's storage
 * folder. On a cache miss it downloads the document through the service wrapper into that same
 * path.
 */
using System.IO;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Internal;

namespace Lorsatro.SELDATRA.Detection.Services {
	public class WebDCEFileManager : IDCEFileManager {

		private readonly string _localStoragePath;
		private readonly ServiceWrapper _serviceWrapper;

		public WebDCEFileManager(int dealId, ServiceWrapper serviceWrapper) {
			DealId = dealId;
			_serviceWrapper = serviceWrapper;

			// Resolved once per instance; every document path for this deal is built from this
			// folder.
			_localStoragePath = GetLocalStoragePath(dealId);
		}

		private string GetDocumentFilePath(DCEFileType docType) {
			// The file name is the enum member's name with a .pdf extension, so each document type
			// maps to exactly one cache file.
			var filename = Path.ChangeExtension(docType.ToString(), "pdf");
			var filePath = Path.Combine(_localStoragePath, filename);

			return filePath;
		}

		private FileInfo GetFileFromLocalStorage(DCEFileType docType) {
			var filePath = GetDocumentFilePath(docType);

			if (File.Exists(filePath)) {
				return new FileInfo(filePath);
			}

			return null;
		}

		private FileInfo GetFileFromRemoteStorage(DCEFileType docType) {
			var filePath = GetDocumentFilePath(docType);
			// File.Create overwrites any existing file at this path, and disposing the stream
			// closes it before the FileInfo is built.
			using (var stream = File.Create(filePath)) {
				_serviceWrapper.DownloadDCEDocument(DealId, docType, stream);
			}

			return new FileInfo(filePath);
		}

		private string GetLocalStoragePath(int dealId) {
			return LocalData.GetDCEStoragePath(dealId);
		}


		public int DealId { get; private set; }

		/// <summary>
		/// Checks local storage first and downloads only when the file is missing. Returns null if
		/// the download throws or the resulting file is empty.
		/// </summary>
		public FileInfo GetDCEFile(DCEFileType dceFileType) {
			FileInfo fi;
			fi = GetFileFromLocalStorage(dceFileType);

			if (fi == null) {
				try {
					fi = GetFileFromRemoteStorage(dceFileType);

				} catch {
					// After a failed download, removes whatever was left at the cache path.
					new FileInfo(GetDocumentFilePath(dceFileType)).Delete();
					return null;
				}
			}

			// This applies to cached and freshly downloaded files alike: an empty file is deleted,
			// so the next call tries the download again.
			if (fi.Length == 0) {
				fi.Delete();
				fi = null;
			}

			return fi;
		}
	}
}
