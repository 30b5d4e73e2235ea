/*
 * A COM-visible enum of three proxy modes with implicit values: AutoDetect 0, PACFile 1, Manual 2.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("cfeb2cc3-51b8-45ac-9f90-c812cf1922c5")]
  [ComVisible(true)]
  public enum ProxyMethod { 
    [DispId(1)]
    AutoDetect,

    [DispId(2)]
    PACFile,

    [DispId(3)]
    Manual 
  }
}
