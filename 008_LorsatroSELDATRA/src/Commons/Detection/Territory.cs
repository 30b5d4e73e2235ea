/*
 * Serializable, COM-visible territory record holding a code, a designation and a TerritoryType;
 * WebServiceProxy.LoadDeal builds one per territory of the selected lot.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Commons.Detection
{
    [Serializable]
    [Guid("72BA4893-682C-4367-9ACC-309EECEF5881")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Territory : ITerritory
    {
        public string Code { get; set; }
        public string Designation { get; set; }
        public TerritoryType Type { get; set; }
    }
}
