// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins: skin names are read from the registered skin
// assemblies (the SkinInfoN properties of their DevExpress.UserSkins classes) and the chosen name is kept;
// nothing is painted with them, and a skin's properties and colours are the system defaults.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.LookAndFeel;

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		private static readonly UserLookAndFeel DefaultLookAndFeel = new UserLookAndFeel();

		public UserLookAndFeel()
		{
			UseDefaultLookAndFeel = true;
		}

		public static UserLookAndFeel Default
		{
			get { return DefaultLookAndFeel; }
		}

		public string SkinName { get; set; }

		public bool UseDefaultLookAndFeel { get; set; }

		/// <summary>The default look and feel, unless this one is set not to use it.</summary>
		public UserLookAndFeel ActiveLookAndFeel
		{
			get { return UseDefaultLookAndFeel ? DefaultLookAndFeel : this; }
		}
	}
}

namespace DevExpress.Skins
{
	public class SkinContainer
	{
		internal SkinContainer(string skinName)
		{
			SkinName = skinName;
		}

		public string SkinName { get; private set; }
	}

	public class SkinManager
	{
		private static readonly SkinManager DefaultManager = new SkinManager();
		private readonly List<SkinContainer> _skins = new List<SkinContainer>();

		public static SkinManager Default
		{
			get { return DefaultManager; }
		}

		public List<SkinContainer> Skins
		{
			get { return _skins; }
		}

		public static void EnableFormSkins()
		{
		}

		/// <summary>Adds the skins that the assembly's DevExpress.UserSkins classes describe (display name first).</summary>
		public void RegisterAssembly(Assembly assembly)
		{
			foreach (var type in assembly.GetExportedTypes().Where(t => t.Namespace == "DevExpress.UserSkins" && t.GetConstructor(Type.EmptyTypes) != null))
			{
				var descriptor = Activator.CreateInstance(type);
				foreach (var property in type.GetProperties().Where(p => p.Name.StartsWith("SkinInfo") && p.PropertyType == typeof(string[])))
				{
					var info = (string[])property.GetValue(descriptor, null);
					if (info != null && info.Length > 0 && _skins.All(s => s.SkinName != info[0]))
						_skins.Add(new SkinContainer(info[0]));
				}
			}
		}
	}

	public class SkinColor
	{
		public Color BackColor
		{
			get { return SystemColors.Control; }
		}
	}

	public class SkinElement
	{
		public SkinColor Color
		{
			get { return new SkinColor(); }
		}
	}

	/// <summary>A skin's custom properties; none are held, so each reads as null.</summary>
	public class SkinProperties
	{
		public object this[string name]
		{
			get { return null; }
		}
	}

	/// <summary>A skin's named colours: only the form colour is known.</summary>
	public class SkinColors
	{
		public Color GetColor(string name)
		{
			if (name != CommonSkins.SkinForm)
				throw new KeyNotFoundException(name);
			return SystemColors.Control;
		}
	}

	public class Skin
	{
		internal Skin(string name)
		{
			Name = name;
			Properties = new SkinProperties();
			Colors = new SkinColors();
		}

		public string Name { get; private set; }
		public SkinProperties Properties { get; private set; }
		public SkinColors Colors { get; private set; }

		public SkinElement this[string elementName]
		{
			get { return new SkinElement(); }
		}
	}

	public static class CommonSkins
	{
		public const string SkinGroupPanel = "GroupPanel";
		public const string SkinForm = "Form";

		public static Skin GetSkin(UserLookAndFeel lookAndFeel)
		{
			return new Skin(lookAndFeel.ActiveLookAndFeel.SkinName);
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	/// <summary>Holds the namespace that DXHelper imports; nothing in it is called.</summary>
	internal static class NamespaceDoc
	{
	}
}
