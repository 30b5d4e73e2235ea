#pragma warning disable 1591

namespace Lorsatro
{
    /// <summary>
    ///   Une classe de ressource fortement typée, destinée à la recherche dépendant de la langue, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, telle que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EnforceRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EnforceRes()
        {
        }

        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorsatro.EnforceRes", typeof(EnforceRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should be between {0} and {1} pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string Between
        {
            get
            {
                return ResourceManager.GetString("Between", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should be greater than {0} pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string Greater
        {
            get
            {
                return ResourceManager.GetString("Greater", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should be greater or equal to {0} pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string GreaterOrEqual
        {
            get
            {
                return ResourceManager.GetString("GreaterOrEqual", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à is pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string Is
        {
            get
            {
                return ResourceManager.GetString("Is", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should be lesser than {0} pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string Lesser
        {
            get
            {
                return ResourceManager.GetString("Lesser", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should be lesser or equal to {0} pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string LesserOrEqual
        {
            get
            {
                return ResourceManager.GetString("LesserOrEqual", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should match the pattern &quot;{0}&quot; pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string Match
        {
            get
            {
                return ResourceManager.GetString("Match", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à must be equal to {0} pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string MustEqual
        {
            get
            {
                return ResourceManager.GetString("MustEqual", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should not be empty pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string NotEmpty
        {
            get
            {
                return ResourceManager.GetString("NotEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should not be empty pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string NotEmptyString
        {
            get
            {
                return ResourceManager.GetString("NotEmptyString", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à should not be null pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string NotNull
        {
            get
            {
                return ResourceManager.GetString("NotNull", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à that pour réclammer un entier en paramètre de fonction.
        /// </summary>
        internal static string That
        {
            get
            {
                return ResourceManager.GetString("That", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
