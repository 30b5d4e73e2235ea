namespace Lorsatro.SELDATRA.Commons.Detection
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	
	using Lorsatro.SELDATRA.Api.Detection.Domain;
	
	/// <summary>
	/// Represents a procedure type.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("0c90c77e-a82c-4c23-8cb8-7c39d30171f4")]
	public class ProcedureType : IProcedureType
	{
        #region Properties

        /// <summary>
        /// Gets and sets the Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets and sets the Designation.
        /// </summary>
        public string Designation { get; set; }

        #endregion
	}
}
