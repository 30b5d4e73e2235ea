using System;
using System.Collections.Generic;
using System.IO;

namespace Lorsatro.SELDATRA.Storage
{
	/// <summary>Defined a storage element.</summary>
	public interface IStorageObject
	{
		/// <summary>Identifier.</summary>
		string Id { get; }

		/// <summary>Object type.</summary>
		ElementType Type { get; }

		/// <summary>Element name.</summary>
		string Name { get; }
	}

	/// <summary>Defines the different types of storage element.</summary>
	public enum ElementType
	{
		/// <summary>Element type container.</summary>
		Container = 0,

		/// <summary>Element type document.</summary>
		Document = 1
	}

	/// <summary>Defines a Container.</summary>
	public interface IContainer: IStorageObject
	{
		/// <summary>Create a new container with the specified name.</summary>
		/// <param name="name">Name of the container to create under the current one.</param>
		/// <returns>A container object.</returns>
		/// <remarks>
		/// <para>If the new container already exists the method will return an exception.</para>
		/// <para>If this method fails, an exception is thrown.</para>
		/// </remarks>
		IContainer CreateContainer(string name);

		/// <summary>Create a new document with the specified name.</summary>
		/// <param name="name">Name of the document to create.</param>
		/// <returns>A document object.</returns>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		IDocument CreateDocument(string name);

		/// <summary>Create a new document with the specified name.</summary>
		/// <param name="name">Name of the document to create.</param>
		/// <param name="replace">True to over write an existing document.</param>
		/// <returns>A document object.</returns>
		/// <remarks>
		/// <para>If the new document already exists the method will return an exception.</para>
		/// <para>If this method fails, an excepetion is thrown.</para>
		/// </remarks>
		IDocument CreateDocument(string name, bool replace);

		/// <summary>Enumerate all the Elements in this container.</summary>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		IEnumerable<IStorageObject> EnumElements();

		/// <summary>Get a document</summary>
		/// <param name="name">Name of the document to open.</param>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		IDocument OpenDocument(string name);

		/// <summary>Get a container</summary>
		/// <param name="name">Name of the container to open.</param>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		IContainer OpenContainer(string name);
	}

	/// <summary>Defines a Document.</summary>
	public interface IDocument : IStorageObject
	{
		/// <summary>Get the container contains this document.</summary>
		/// <returns>A container object.</returns>
		IContainer Container { get; }

		/// <summary>Get access to the document data.</summary>
		/// <returns>A stream object.</returns>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		Stream Read();

		/// <summary>Get access to the document data.</summary>
		/// <param name="stream">Stream object to write data into the document.</param>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		void Write(Stream stream);
	}

	/// <summary>Define a document storage implementing a tree structure.</summary>
	/// <ingroup>Storage</ingroup>
	public interface IStore
	{
		/// <summary>Root container.</summary>
		/// <value>Container that is the root of the storage.</value>
		/// <remarks>If this method fails, an excepetion is thrown.</remarks>
		IContainer Root { get; }

		/// <summary>Open a document by its identifier.</summary>
		/// <param name="documentId">Document identifier.</param>
		/// <remarks>This method throws an exception if an error occurs.</remarks>
		IDocument OpenDocument(string documentId);

		/// <summary>Opens a Container by its identifier.</summary>
		/// <param name="containerId">Container identifier.</param>
		/// <remarks>This method throws an exception if an error occurs.</remarks>
		IContainer OpenContainer(string containerId);
	}

	/// <summary>
	/// This interface defines a memory storage browser
	/// </summary>
	public interface IStoreBrowser
	{
		/// <summary>
		/// This method queries the user to select a container. 
		/// </summary>
		/// <value>Object selected by the user.</value>
		IContainer SelectContainer();

		/// <summary>
		/// This method manages user selection
		/// </summary>
		/// <value>Selected document</value>
		/// <remarks>Returns nothing if the user cancel selection</remarks>
		IDocument SelectDocument();

		/// <summary>
		/// This method manages user selection
		/// </summary>
		/// <param name="filter">Filter of documents.</param>
		/// <returns>Selected document</returns>
		/// <remarks>Returns nothing if the user cancel selection</remarks>
		IDocument SelectDocument(string filter);

		/// <summary>
		/// This value represents the initial container identifier
		/// </summary>
		/// <value>Container identifier</value>
		/// <remarks>
		/// The method SelectContainer will display a container chooser on this container
		/// </remarks>
		string InitialContainerId { get; set; }
	}
}
