/*
 * Reads single attribute values straight from XML config files, without going through the
 * configuration system. Each property opens the file again for every read. An unreadable or
 * unparseable file is logged as a warning and replaced by a fixed default. A file that parses but
 * lacks the attribute yields an empty string instead.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.Configuration
{
	/// <summary>
	///     必要な項目のみ、XML 構成ファイルから直接値を読み込む。
	///     このクラスの使用は、あるライブラリロード前の特別の用途に限られる。
	/// </summary>
	/// <remarks>
	///     いくつかのライブラリの静的コンストラクタでは、初期化処理を行完了するために、万全な XML 構成;ファイルが必要である。
	///     DetectionSettings のように標準 ConfigurationManager 機能を介して使用することはできない。
	/// </remarks>
	internal class RawConfigFileReader
	{
		/// <summary>
		///     不完全なユーザ情報の場合の暫定アカウントID
		/// </summary>
		private const string DefaultAccount = "unknown";

		/// <summary>
		///     不完全なライセンス情報の場合の代替エディタ名
		/// </summary>
		private const string DefaultLicenseEditor = "default";

		/// <summary>
		///     不完全なライセンス情報の場合の暫定ライセンスキー
		/// </summary>
		private const string DefaultLicenseKey = "unknown";

		/// <summary>
		/// The application file supplies the license values; the user file supplies the account.
		/// </summary>
		private readonly string _appConfigFilePath;
		private readonly string _userConfigFilePath;

		public RawConfigFileReader(string appConfigFilePath, string userConfigFilePath)
		{
			_appConfigFilePath = appConfigFilePath;
			_userConfigFilePath = userConfigFilePath;
		}

		/// <summary>
		///     IE ライセンス用のエディタ名 (暫定、不完全な場合あり)
		/// </summary>
		public string LicenseEditor
		{
			get
			{
				try
				{
					// Only exceptions lead to the "default" fallback. A missing attribute returns
					// an empty string.
					return ReadAttributeValue(_appConfigFilePath, "/configuration/Common/Licensing/@editorName");
				}
				catch (Exception e)
				{
					Log.Default.Warning(e.Message);
					return DefaultLicenseEditor;
				}
			}
		}

		/// <summary>
		///     IE ライセンス用のライセンスキー (暫定、不完全な場合あり)
		/// </summary>
		public string LicenseKey
		{
			get
			{
				try
				{
					return ReadAttributeValue(_appConfigFilePath, "/configuration/Common/Licensing/@licenseKey");
				}
				catch (Exception e)
				{
					Log.Default.Warning(e.Message);
					return DefaultLicenseKey;
				}
			}
		}

		/// <summary>
		///     IE アカウントID (暫定、不完全な場合あり)
		/// </summary>
		public string AccountId
		{
			get
			{
				try
				{
					// This is the only read from the user config path.
					return ReadAttributeValue(_userConfigFilePath, "/configuration/Detection/Connection/@account");
				}
				catch (Exception e)
				{
					Log.Default.Warning(e.Message);
					return DefaultAccount;
				}
			}
		}

		/// <summary>
		///     XML 構成ファイルから指定の XPath 位置で属性値を読み込む
		/// </summary>
		/// <param name="xmlFilePath">読み込み元XMLファイルの物理パス</param>
		/// <param name="xpath">属性/パスを指定したXML</param>
		/// <returns>属性値</returns>
		private static string ReadAttributeValue(string xmlFilePath, string xpath)
		{
			// DTDs are ignored and no resolver is set, so no external resources are fetched while
			// the file is parsed.
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			XPathDocument xmlDocument;
			using (var reader = XmlReader.Create(xmlFilePath, settings))
			{
				xmlDocument = new XPathDocument(reader);
			}
			var nav = xmlDocument.CreateNavigator();

			var attValue = string.Empty;

			// An attribute path evaluates to a node set, and only the first match is returned. For
			// example, an XPath naming a missing @licenseKey gives an empty iterator, so the
			// result stays empty.
			var result = nav.Evaluate(xpath);
			var iterator = result as XPathNodeIterator;
			if (iterator != null)
			{
				if (iterator.MoveNext())
				{
					attValue = iterator.Current.Value;
				}
			}
			else
			{
				// A scalar XPath result that is not a string, such as a number or boolean, gives
				// null here.
				attValue = result as string;
			}

			// 属性がない場合
			return attValue;
		}
	}
}
