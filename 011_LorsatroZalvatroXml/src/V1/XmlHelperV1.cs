using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Properties;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Contient des méthodes aidant à la conversion de données pour la version une du format XML.
    /// </summary>
    static class XmlHelperV1
    {
        /// <summary>
        /// Construit l'identifiant selon les spécification de la version une.
        /// </summary>
        static public string BuildId(string type, string name)
        {
            // Example: type "P" and name "12" give "P@12".
            return string.Format("{0}{1}{2}", type, IdSeparator, name);
        }

        /// <summary>
        /// Retire le préfix de l'identifiant (première versison seulement).
        /// </summary>
        static public void DecodeId(string id, out string type, out string name)
        {
            // Empty parts are dropped, so "P@@12" still decodes. "P@12@3" or "P" throw.
            string[] parts = id.Split(new[] { IdSeparator }, System.StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                throw new ZalvatroException(string.Format("Le format de l'identifiant est incorrect: {0}", id));
            }
            type = parts[0];
            name = parts[1];
        }

        const string IdSeparator = "@";
    }
}
