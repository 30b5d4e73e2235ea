/*
 * Gathers the processing enums exposed to COM, each with its own Guid, plus one internal constant.
 * Enum values are implicit, so each member's integer is its position counted from 0, one less than
 * its DispId. For example, AllowLinksMode.None is 2 with DispId 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing {
  [Guid("8320d787-9c21-4ec1-be33-b61a551bbbc6")]
  [ComVisible(true)]
  public enum AllowLinksMode {
    [DispId(1)]
    ByRef,
    [DispId(2)]
    ByPriceNumber,
    [DispId(3)]
    None
  }

  [Guid("0df6ab15-c029-443b-a423-9d93c07ba4d7")]
  [ComVisible(true)]
  public enum BillOfQuantityEditCommand {
    [DispId(1)]
    LevelUp,
    [DispId(2)]
    LevelDown,
    [DispId(3)]
    ChangeToComment,
    [DispId(4)]
    ChangeToChapter,
    [DispId(5)]
    Undo,
    [DispId(6)]
    Redo,
    [DispId(7)]
    DiscardAll,
    [DispId(8)]
    ActivateLinks,
    [DispId(9)]
    DeactivateLinks
  }

  /// <summary>
  /// Internal and not COM-visible. It gives the DispId value 9 a name so code can refer to
  /// DISPID_ITEMSUBTYPE instead of the bare number.
  /// </summary>
  internal static class ChapterItemInterop {
    public const int DISPID_ITEMSUBTYPE = 9;
  }

  [Guid("e3e170b6-9633-47b0-a681-612038ad4bd7")]
  [ComVisible(true)]
  public enum ComAmountType {
    [DispId(1)]
    Unknown,
    [DispId(2)]
    ExcludingTaxes,
    [DispId(3)]
    VAT,
    [DispId(4)]
    IncludingTaxes,
    [DispId(5)]
    SubTotal,
    [DispId(6)]
    Summary
  }

  [Guid("61c8708b-52a6-4494-81f0-c4b16fe2b8e6")]
  [ComVisible(true)]
  public enum ComChapterType {
    [DispId(1)]
    Standard,
    [DispId(2)]
    Alternative,
    [DispId(3)]
    Option,
    [DispId(4)]
    Summary
  }

  [Guid("54fa4bf0-a37f-48de-95a9-844e4d7306c7")]
  [ComVisible(true)]
  public enum ComDocumentType {
    [DispId(1)]
    Unknown,
    [DispId(2)]
    DET,
    [DispId(3)]
    BPX,
    [DispId(4)]
    AE
  }

  [Guid("2ace1dae-7694-4121-b9e9-af4fa13b85fa")]
  [ComVisible(true)]
  public enum ComMessageCategory {
    [DispId(1)]
    Information,
    [DispId(2)]
    Warning,
    [DispId(3)]
    Error
  }

  [Guid("31202473-0550-4964-a7f3-778f9589319f")]
  [ComVisible(true)]
  public enum ComPriceType {
    [DispId(1)]
    Standard,
    [DispId(2)]
    ForMemory,
    [DispId(3)]
    Fixed
  }
}
