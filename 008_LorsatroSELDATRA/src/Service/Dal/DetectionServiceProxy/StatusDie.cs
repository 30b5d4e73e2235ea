namespace Lorsatro.SELDATRA.Service.Dal.DetectionServiceProxy
{
	using System;
	using System.Xml.Serialization;
	
	
	/// <summary>
	/// Available DIE status
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
	[Serializable()]
	[XmlType(Namespace="http://schemas.datacontract.org/2004/07/BTP_WS.DataContract.Domain")]
	public enum StatusDIE
	{
		NonProduit,
		EnProduction,
		Disponible,
	}
}
