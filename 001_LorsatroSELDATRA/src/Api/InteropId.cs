namespace Lorsatro.SELDATRA.Api
{
    // InteropId is used for Interop.DispId values consistency with
    // Functions : DISPID_FUNC = DISPID_METHOD + N
    // Prperties : DISPID_PROP = DISPID_PROPERTY + N
    public static class InteropId
    {
        /// <summary>
        /// DISPID_METHOD + N gives method ids starting at 128; DISPID_PROPERTY + N gives property
        /// ids starting at 1.
        /// </summary>
        public const int DISPID_ENUM = 1;
        public const int DISPID_METHOD = 128;
        public const int DISPID_PROPERTY = 1;
    }
}
