/*
 * Reports a trial account's state to COM through five read-only members: StartDate and EndDate,
 * RemainingDays, and ImportedDeals beside ImportedDealsLimit. DispIds follow declaration order, so
 * StartDate, declared last, gets 5 while EndDate gets 1.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("8b1a2847-80cf-4ea3-9b1a-6fba01309944")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ITrialAccountState {
    [DispId(1)]
    [Description("Date de fin")]
    DateTime EndDate {
      get;
    }

    [DispId(2)]
    [Description("Affaires importées")]
    int ImportedDeals {
      get;
    }

    [DispId(3)]
    [Description("Limite d'affaires importées")]
    int ImportedDealsLimit {
      get;
    }

    [DispId(4)]
    [Description("Jours restants")]
    int RemainingDays {
      get;
    }

    [DispId(5)]
    [Description("Date de début")]
    DateTime StartDate {
      get;
    }
  }
}
