using System.Diagnostics.CodeAnalysis;

namespace System
{
    public static class StringExtensions
    {
        /// <summary>
        /// Equivalent de la méthode Format statique de string.
        /// </summary>
        public static string FormatWith(this string str, params object[] args)
        {
            return string.Format(str, args);
        }

        /// <summary>
        /// Récupère les n caractères de début de la chaîne.
        /// </summary>
        /// <param name="length">Nombre de caractères à récupérer.</param>
        public static string Left(this string str, int length)
        {
            // A length at or beyond the string length returns the whole string; a negative length
            // throws from Substring.
            return length < str.Length ? str.Substring(0, length) : str;
        }

        /// <summary>
        /// Récupère les n caractères de fin de la chaîne.
        /// </summary>
        /// <param name="length">Nombre de caractères à récupérer.</param>
        public static string Right(this string str, int length)
        {
            // With "abcdef" and length 2, the start index is 6 - 2 = 4, giving "ef".
            return length < str.Length ? str.Substring(str.Length - length) : str;
        }

        /// <summary>
        /// Vrai si la chaîne est nulle, vide ou faite seulement d'espaces.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string str)
        {
            return str == null || str.Trim().Length == 0;
        }
    }
}
