/*
 * Serves as the common base for project updaters. It loads the whole input XML into a document at
 * construction, routes update calls to version-specific overrides, and serializes the edited
 * document on request. Navigators are wrapped by a factory that the subclass creates lazily on
 * first use.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Serialization;

namespace Lorsatro.Zalvatro.Xml
{
	internal abstract class XmlProjectUpdaterBase : IProjectUpdater
	{
		private readonly XmlDocument m_doc;
		private readonly string m_projectName;
		private readonly string m_rootPath;
		private bool m_modified;
		private XPathSimpleNavigator m_navigator;
		private XmlObjectFactoryBase m_navigatorFactory;

		protected XmlProjectUpdaterBase(string projectName, Stream input, string rootPath)
		{
			m_projectName = projectName;
			m_rootPath = rootPath;

			m_doc = new XmlDocument();
			m_doc.Load(input);
		}

		public XPathSimpleNavigator GlobalNavigator
		{
			// This is created on first access rather than in the constructor, so
			// CreateNavigatorFactory runs only after the subclass is fully built.
			get { return m_navigator ?? (m_navigator = NavigatorFactory.CreateNavigator(m_doc.CreateNavigator())); }
		}

		protected string ProjectName
		{
			get { return m_projectName; }
		}

		protected string RootPath
		{
			get { return m_rootPath; }
		}

		private XmlObjectFactoryBase NavigatorFactory
		{
			get { return m_navigatorFactory ?? (m_navigatorFactory = CreateNavigatorFactory()); }
		}

		protected XPathSimpleNavigator GetLocalNavigator(XPathNavigator innerNav)
		{
			return NavigatorFactory.CreateNavigator(innerNav);
		}

		protected virtual void OnSaveChanges()
		{
		}

		#region IProjectUpdater Members

		public bool Modified
		{
			get { return m_modified; }
		}

		public void UpdateQuantity(string rowId, double value)
		{
			DoUpdateQuantity(rowId, value);
			// This is set once the override returns without throwing, even if no cell matched.
			m_modified = true;
		}

		public void UpdateUnitPrice(string rowId, double value)
		{
			DoUpdateUnitPrice(rowId, value);
			m_modified = true;
		}

		public void WriteTo(Stream output)
		{
			// CloseOutput is false so the caller's stream stays open after writing.
			var settings = new XmlWriterSettings {CloseOutput = false, Indent = true};

			XmlWriter writer = XmlWriter.Create(output, settings);

			// The shared navigator is moved to the root so the whole document is written, not just
			// its current node.
			GlobalNavigator.InnerNavigator.MoveToRoot();
			GlobalNavigator.InnerNavigator.WriteSubtree(writer);

			writer.Flush();
			// Side files are saved only after the XML has been flushed to the output.
			OnSaveChanges();
		}

		#endregion IProjectUpdater Members

		protected abstract void DoUpdateQuantity(string rowId, double value);

		protected abstract void DoUpdateUnitPrice(string rowId, double value);

		protected abstract XmlObjectFactoryBase CreateNavigatorFactory();
	}
}
