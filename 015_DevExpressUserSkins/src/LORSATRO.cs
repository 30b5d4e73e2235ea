/*
 * Supplies two fixed string pairs, each naming a skin.
 */
namespace DevExpress.UserSkins
{
    public class LORSATRO
    {
        /// <summary>
        /// Each read builds a new array, so caller edits never persist.
        /// </summary>
        public string[] SkinInfo1 { get { return new string[] { "LORSATRO", "lorsatro." }; } }
        public string[] SkinInfo2 { get { return new string[] { "CustomWhitePrint", "customwhiteprint." }; } }
    }
}
