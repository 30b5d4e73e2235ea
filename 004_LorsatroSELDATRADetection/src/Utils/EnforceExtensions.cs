namespace Lorsatro.SELDATRA.Detection
{
    /// <summary>
    /// value.NotNull(): Enforce.NotNull as an extension, as the detection services call it.
    /// </summary>
    internal static class EnforceExtensions
    {
        public static T NotNull<T>(this T value) where T : class
        {
            return Enforce.NotNull(value);
        }
    }
}
