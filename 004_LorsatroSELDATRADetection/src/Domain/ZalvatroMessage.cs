#region Using directives

using System;

using Lorsatro.SELDATRA.API.Detection;

#endregion

namespace Lorsatro.SELDATRA.Detection.Domain
{
	/// <summary>
	/// <para>Represents a zalvatro message.</para>
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("c0fb1b65-a538-4836-9ffc-12345bff1478")]
	public class ZalvatroMessage : IZalvatroMessage
	{
		/// <summary>
		/// The internal constructor means only this assembly creates messages. Other code receives
		/// them through IZalvatroMessage, including over COM.
		/// </summary>
		internal ZalvatroMessage() { }

		/// <summary>
		/// Obtient ou définit le titre du message.
		/// </summary>
		/// <value>Contient le titre du message.</value>
		public string Title
		{
			get;
			set;
		}

		/// <summary>
		/// Obtient ou définit le contenu du message.
		/// </summary>
		/// <value>Contient le contenu du message.</value>
		public string Content
		{
			get;
			set;
		}

		/// <summary>
		/// Obtient ou définit l'URL d'action du message.
		/// </summary>
		/// <value>Contient l'URL d'action du message.</value>
		public string Url
		{
			get;
			set;
		}
	}
}
