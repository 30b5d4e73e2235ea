/*
 * Abstracts a hierarchical store. IStore opens containers or documents by id and exposes a Root.
 * Containers enumerate their children and create or open them by name. Documents read and write
 * their content as streams. IStoreBrowser returns a selected container or document, with an
 * optional filter, starting from InitialContainerId.
 */
namespace Lorsatro.SELDATRA.Storage {
	using System.IO;
	using System.Collections.Generic;
	
	public interface IStoreBrowser
	{
		string InitialContainerId { get; set; }
		IContainer SelectContainer();
		IDocument SelectDocument();
		IDocument SelectDocument(string filter);
	}
	
	public enum ElementType {
		Container,
		Document
	};
	
	public interface IStorageObject {
		string Id { get; }
		string Name { get; }
		ElementType Type { get; }
	}

	public interface IDocument : IStorageObject {
		IContainer Container { get; }
		Stream Read();
		void Write(Stream stream);
	}
	
	public interface IContainer : IStorageObject {
		IEnumerable<IStorageObject> EnumElements();

		IContainer CreateContainer(string name);
		IContainer OpenContainer(string name);
		IDocument CreateDocument(string name);
		IDocument CreateDocument(string name, bool replace);
		IDocument OpenDocument(string name);
	}
	
	public interface IStore {
		IContainer OpenContainer(string containerId);
		IDocument OpenDocument(string documentId);

		IContainer Root  { get; }
	}
}
