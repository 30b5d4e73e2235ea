/*
 * Implements the container side of the storage interface as a template. Every IContainer call is
 * forwarded to a protected abstract Do* method that subclasses implement. It stores an id and a
 * name and always reports ElementType.Container.
 */
using System.Collections.Generic;

namespace Lorsatro.SELDATRA.Storage
{
	public abstract class StoreContainerBase
		: IContainer
	{
		#region Constructors and Destructors

		/// <summary>
		/// id and name pass through Enforce.NotNull before being stored, and neither can change
		/// afterwards.
		/// </summary>
		protected StoreContainerBase(string id, string name)
		{
			Id = Enforce.NotNull(id);
			Name = Enforce.NotNull(name);
		}

		#endregion

		#region IStorageContainer Members

		/// <summary>
		/// The explicit implementations keep these operations off the public surface of subclasses,
		/// so callers must go through IContainer.
		/// </summary>
		IContainer IContainer.CreateContainer(string name)
		{
			return DoCreateContainer(name);
		}

		IDocument IContainer.CreateDocument(string name)
		{
			// The single-argument overload always passes replace as false.
			return DoCreateDocument(name, false);
		}

		IDocument IContainer.CreateDocument(string name, bool replace)
		{
			return DoCreateDocument(name, replace);
		}

		IEnumerable<IStorageObject> IContainer.EnumElements()
		{
			return DoEnumElements();
		}

		IContainer IContainer.OpenContainer(string name)
		{
			return DoOpenContainer(name);
		}

		IDocument IContainer.OpenDocument(string name)
		{
			return DoOpenDocument(name);
		}

		#endregion

		// ReSharper disable once MemberCanBeProtected.Global
		public string Id { get; private set; }

		// ReSharper disable once MemberCanBeProtected.Global
		public string Name { get; private set; }

		public ElementType Type
		{
			get { return ElementType.Container; }
		}

		#region Methods

		protected abstract IContainer DoCreateContainer(string name);

		protected abstract IDocument DoCreateDocument(string name, bool replace);

		protected abstract IEnumerable<IStorageObject> DoEnumElements();

		protected abstract IContainer DoOpenContainer(string name);

		protected abstract IDocument DoOpenDocument(string name);

		#endregion
	}
}
