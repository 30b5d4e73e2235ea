/*
 * Opens deal windows for COM clients. The list methods show new, selected, updated or
 * DIE-available deals. The per-deal methods take a dealId to view a deal, view its DCE documents
 * or download its DIE. Options exposes the IDealUIOptions flags.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection.UI {
  [Guid("ef506804-2aee-42b0-a6be-03d192e57d34")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDealUI {
    [DispId(1)]
    IDealUIOptions Options {
      get;
    }

    [Description("Affiche la fenêtre contenant les nouvelles affaires.")]
    [DispId(128)]
    IDealResult ListNewDeals();

    [DispId(129)]
    [Description("Affiche la fenêtre des affaires sélectionnées.")]
    IDealResult ListSelectedDeals();

    /// <summary>
    /// Returns only an ExecResult with no selected deal, unlike the other three list methods.
    /// </summary>
    [DispId(130)]
    [Description("Affiche la fenêtre des affaires modifiées.")]
    ExecResult ListUpdatedDeals();

    [DispId(131)]
    [Description("Affiche la fenêtre des affaires ayant un DIE disponible.")]
    IDealResult ListDealsWithAvailableDIE();

    [Description("Permet de visualiser les documents du DCE d'une affaire.")]
    [DispId(132)]
    ExecResult ViewDCEDocuments(int dealId, DCEFileType documentType);

    /// <summary>
    /// Has no Description attribute. The IDIEResult it returns carries both the outcome and the
    /// chosen IDIE.
    /// </summary>
    [DispId(133)]
    IDIEResult DownloadDIE(int dealId);

    [Description("Permet de visualiser le détail d'une affaire.")]
    [DispId(134)]
    ExecResult ViewDeal(int dealId);
  }
}
