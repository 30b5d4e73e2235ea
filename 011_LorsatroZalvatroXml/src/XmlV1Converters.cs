/*
 * Converts version-one orientation codes to PageOrientation, and readers pass it to ReadValue
 * along with a fallback.
 */
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml
{
    public static class XmlV1Converters
    {
        public static PageOrientation OrientationConverter(string input, PageOrientation defaultValue)
        {
            switch (input)
            {
                case "1":
                    return PageOrientation.Portrait;
                case "2":
                    return PageOrientation.Landscape;
            }
            // Anything else, including null, returns the caller's fallback.
            return defaultValue;
        }
    }
}
