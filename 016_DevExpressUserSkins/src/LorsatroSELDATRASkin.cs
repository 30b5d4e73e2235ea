/*
 * Exposes three read-only properties, each returning a two-element string array of a name and that
 * name with a trailing period.
 */
#pragma warning disable 1591
namespace DevExpress.UserSkins {
    public class LorsatroSELDATRASkin {
        public LorsatroSELDATRASkin() { }
        public string[] SkinInfo1{
            // Each get builds a new array, so changing the returned elements leaves later reads
            // unaffected.
            get{return new string[] {"default","default."};}}
        public string[] SkinInfo2{
            get{return new string[] {"saitec","saitec."};}
        }
        public string[] SkinInfo3{
            get{return new string[] {"sage","sage."};}}
    }
}
