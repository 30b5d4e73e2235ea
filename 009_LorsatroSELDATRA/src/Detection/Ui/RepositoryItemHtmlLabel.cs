using DevExpress.XtraEditors.Repository;

namespace Lorsatro.SELDATRA.Detection.Ui
{
    /// <summary>The label editor of frmDealToProcess's places column, whose text carries markup (AllowHtmlString).</summary>
    public class RepositoryItemHtmlLabel : RepositoryItem
    {
    }
}
