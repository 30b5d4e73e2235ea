// Stand-in for NAppUpdate.Framework's XML feed reader: <Feed><Tasks><TaskType attr=".."><Conditions>
// <ConditionType attr=".." /></Conditions></TaskType></Tasks></Feed>. Element names are the names of the task and
// condition classes registered by LoadConditionsAndTasks; attributes set the properties of the same name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using NAppUpdate.Framework.Conditions;
using NAppUpdate.Framework.Tasks;

namespace NAppUpdate.Framework.FeedReaders
{
    public interface IUpdateFeedReader
    {
        /// <summary>
        /// Returns FileUpdateTask objects, whereas NAppUpdate's IUpdateFeedReader returns the
        /// IUpdateTask interface. In this stub, only tasks deriving from FileUpdateTask can come
        /// from a feed.
        /// </summary>
        IList<FileUpdateTask> Read(string feed);
    }

    public class NauXmlFeedReader : IUpdateFeedReader
    {
        /// <summary>
        /// Starts empty, so no element name resolves until LoadConditionsAndTasks is called.
        /// NAppUpdate's reader, by contrast, registers the library's own tasks and conditions
        /// itself.
        /// </summary>
        private readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        public void LoadConditionsAndTasks(Assembly assembly)
        {
            foreach (var type in assembly.GetExportedTypes())
            {
                if (!type.IsAbstract && (typeof(FileUpdateTask).IsAssignableFrom(type) || typeof(IUpdateCondition).IsAssignableFrom(type)))
                    _types[type.Name] = type;
            }
        }

        public IList<FileUpdateTask> Read(string feed)
        {
            var doc = new XmlDocument();
            doc.LoadXml(feed);
            var tasks = new List<FileUpdateTask>();
            foreach (XmlElement taskNode in doc.SelectNodes("/Feed/Tasks/*"))
            {
                var task = (FileUpdateTask)Create(taskNode);
                foreach (XmlElement conditionNode in taskNode.SelectNodes("Conditions/*"))
                    task.Conditions.Add((IUpdateCondition)Create(conditionNode));
                tasks.Add(task);
            }
            return tasks;
        }

        private object Create(XmlElement node)
        {
            Type type;
            if (!_types.TryGetValue(node.Name, out type))
                throw new XmlException("Unknown task or condition in the feed: " + node.Name);
            var item = Activator.CreateInstance(type);
            foreach (XmlAttribute attr in node.Attributes)
            {
                var prop = type.GetProperty(attr.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop != null && prop.CanWrite) prop.SetValue(item, attr.Value, null);
            }
            return item;
        }
    }
}
