using System;
using System.Diagnostics;

namespace Lorsatro.SELDATRA.Infrastructure
{
    /// <summary>
    /// Contient un ensemble de méthodes statiques pouvant être utilisées par
    /// les composants consommateurs de l'Api
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Teste la validité d'un n° d'immatriculation
        /// </summary>
        /// <param name="regNumber">Le n° a tester</param>
        /// <returns>Vrai si le n° est valide, faux sinon</returns>
        public static bool CheckRegistrationNumber(string regNumber)
        {
            // Null or empty input is invalid.
            if (string.IsNullOrEmpty(regNumber))
            {
                return false;
            }
            // Only spaces are removed, so grouped input is accepted while any other separator
            // counts toward the length or fails the digit test.
            regNumber = regNumber.Replace(" ", "");

            if (regNumber.Length != 14)
            {
                return false;
            }
            var digitsSum = 0;
            var position = 1;
            // Luhn check starting from the rightmost digit: every second digit is doubled, and 9
            // is subtracted when the result exceeds 9. For example, 7 becomes 14, then 5.
            for (var i = regNumber.Length - 1; i >= 0; i--)
            {
                var digit = regNumber[i];
                if (!char.IsDigit(digit))
                {
                    // -1 % 10 is -1, so the check below returns false.
                    digitsSum = -1;
                    break;
                }
                var code = int.Parse(digit.ToString());
                if (position%2 == 0)
                {
                    code = (2*code);
                    if (code > 9)
                    {
                        code = code - 9;
                    }
                }
                digitsSum = digitsSum + code;
                position++;
            }

            return digitsSum%10 == 0;
        }

        /// <summary>
        /// Starts what NavigateToUrl opens; opening it is the desktop's part (a test records the URL here).
        /// </summary>
        internal static Func<ProcessStartInfo, Process> StartProcess = Process.Start;

        /// <summary>
        /// Shows the web browser and navigate to url
        /// </summary>
        /// <param name="url">The URL</param>
        public static void NavigateToUrl(string url)
        {
            // Null or empty URLs do nothing.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // Shell execution hands the URL to the system's default handler rather than starting
            // an executable.
            StartProcess(new ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = url
            });
        }
    }
}
