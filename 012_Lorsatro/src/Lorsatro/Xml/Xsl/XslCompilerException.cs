/*
 * Wraps a failure from opening or compiling an XSL stylesheet and keeps the original exception as
 * its inner exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorsatro.Xml.Xsl
{
	[SuppressMessage("Microsoft.Design", "CA1064:ExceptionsShouldBePublic")]
	[Serializable]
	internal class XslCompilerException : Exception
	{
		#region Constructors / Deconstructors

		public XslCompilerException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Rebuilds the exception during deserialization and demands serialization formatter
		/// permission.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		protected XslCompilerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
