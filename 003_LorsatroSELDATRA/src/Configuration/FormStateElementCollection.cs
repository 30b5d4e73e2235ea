using System.Configuration;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// The saved window states, keyed by form id; adding an id that exists replaces its entry.
    /// </summary>
    internal class FormStateElementCollection : ConfigurationElementCollection
    {
        public new FormStateElement this[string id]
        {
            get { return (FormStateElement)BaseGet(id); }
        }

        public void Add(FormStateElement element)
        {
            BaseAdd(element, false);
        }

        public void Remove(string id)
        {
            BaseRemove(id);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new FormStateElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((FormStateElement)element).Id;
        }
    }
}
