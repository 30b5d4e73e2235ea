/*
 * Registers the application's skin assembly once and makes active the skin whose name matches the
 * licence editor name, falling back to "default". The getters read colors, strings and
 * Base64-encoded bitmaps from the common skin of the active look and feel. When a property is
 * missing or malformed, they return a fallback value instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils.Drawing;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.UI.Utils
{
	public static class DXHelper
	{
		/// <summary>
		/// Set before the registration work runs, so every later SetupSkin call returns at once.
		/// </summary>
		private static bool _setupDone;


		public static Color PanelBackgroundColor
		{
			get
			{
				Skin skin = GetCommonSkin();
				SkinElement element = skin[CommonSkins.SkinGroupPanel];
				return element.Color.BackColor;
			}
		}

		
		public static Bitmap GetCustomBitmap(string propertyName)
		{
			var skin = GetCommonSkin();
			try
			{
				// A failed cast, Base64 decode or bitmap load all end in the catch below, which
				// returns null.
				var s = (string)skin.Properties[propertyName];
				var bytes = Convert.FromBase64String(s);
				return new Bitmap(new MemoryStream(bytes));
			}
			catch
			{
				return null;
			}
		}


		public static Color GetCustomColor(string propertyName)
		{
			var skin = GetCommonSkin();
			try
			{
				return skin.Colors.GetColor(propertyName);
			}
			catch
			{
				// A color name the skin does not know falls back to the skin's form color.
				return skin.Colors.GetColor(CommonSkins.SkinForm);
			}
		}


		public static string GetCustomString(string propertyName)
		{
			var skin = GetCommonSkin();
			try
			{
				return (string)skin.Properties[propertyName];
			}
			catch
			{
				return string.Empty;
			}
		}
		

		public static void SetupSkin()
		{
			if (_setupDone)
			{
				return;
			}

			_setupDone = true;
			SkinManager.EnableFormSkins();
			SkinManager.Default.RegisterAssembly(typeof(LorsatroSELDATRASkin).Assembly);

			ChooseEditorSkin();
		}


		private static void ChooseEditorSkin()
		{
			string editorName = ExecContext.Current.LicenceManager.EditorName;
			string skinName = "default";
			
			foreach (SkinContainer skinContainer in SkinManager.Default.Skins)
			{
				// The match ignores case, the skin's own SkinName spelling is kept, and the first
				// match wins.
				if (skinContainer.SkinName.Equals(editorName, StringComparison.CurrentCultureIgnoreCase))
				{
					skinName = skinContainer.SkinName;
					break;
				}
			}

			Log.Default.Debug("Using skin [{0}] for editor [{1}]", skinName, editorName);
			UserLookAndFeel.Default.SkinName = skinName;
		}


		private static Skin GetCommonSkin()
		{
			return CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
		}
	}
}
