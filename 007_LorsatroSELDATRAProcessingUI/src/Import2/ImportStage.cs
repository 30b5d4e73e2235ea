namespace Lorsatro.SELDATRA.Processing.UI.Import2
{
    /// <summary>
    /// The stages of the import wizard, in their order.
    /// </summary>
    internal enum ImportStage
    {
        SelectMode,
        Open,
        Select,
        Progress,
        Result,
        Terminate
    }
}
