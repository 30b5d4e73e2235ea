namespace Lorsatro.SELDATRA.Processing.Formatter {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FormatRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormatRes() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorsatro.SELDATRA.Processing.Formatter.FormatRes", typeof(FormatRes).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Edit bill of quantity.
        /// </summary>
        internal static string BillOfQuantityEditor {
            get {
                return ResourceManager.GetString("BillOfQuantityEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Chapitre avec sous-lignes {0} supprimée..
        /// </summary>
        internal static string ChapterDeleteDetail {
            get {
                return ResourceManager.GetString("ChapterDeleteDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Suppression de chapitre.
        /// </summary>
        internal static string ChapterDeleteRule {
            get {
                return ResourceManager.GetString("ChapterDeleteRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} chapitres supprimés..
        /// </summary>
        internal static string ChapterDeleteSummary {
            get {
                return ResourceManager.GetString("ChapterDeleteSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Ligne de chapitre.
        /// </summary>
        internal static string ChapterItem {
            get {
                return ResourceManager.GetString("ChapterItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Chapitre obligatoire {0} ajouté..
        /// </summary>
        internal static string ChapterMandatoryDetail {
            get {
                return ResourceManager.GetString("ChapterMandatoryDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Chapitre obligatoire.
        /// </summary>
        internal static string ChapterMandatoryRule {
            get {
                return ResourceManager.GetString("ChapterMandatoryRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à chapitre {0} ajouté..
        /// </summary>
        internal static string ChapterMandatorySummary {
            get {
                return ResourceManager.GetString("ChapterMandatorySummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Chapitre {0} transformé en ligne de commentaire..
        /// </summary>
        internal static string ChapterToCommentDetail {
            get {
                return ResourceManager.GetString("ChapterToCommentDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Type transformé chapitre en commentaire.
        /// </summary>
        internal static string ChapterToCommentRule {
            get {
                return ResourceManager.GetString("ChapterToCommentRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} chapitres transformés en ligne de commentaire..
        /// </summary>
        internal static string ChapterToCommentSummary {
            get {
                return ResourceManager.GetString("ChapterToCommentSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Commentaire avec sous-lignes {0} supprimée..
        /// </summary>
        internal static string CommentDeleteDetail {
            get {
                return ResourceManager.GetString("CommentDeleteDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Suppression de commentaire.
        /// </summary>
        internal static string CommentDeleteRule {
            get {
                return ResourceManager.GetString("CommentDeleteRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} commentaires supprimés..
        /// </summary>
        internal static string CommentDeleteSummary {
            get {
                return ResourceManager.GetString("CommentDeleteSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Ligne de commentaire.
        /// </summary>
        internal static string CommentItem {
            get {
                return ResourceManager.GetString("CommentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix figé pour les commentaires {0}..
        /// </summary>
        internal static string CommentPriceNumberFixedDetail {
            get {
                return ResourceManager.GetString("CommentPriceNumberFixedDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Numéro de prix fixe attribué aux commentaires.
        /// </summary>
        internal static string CommentPriceNumberFixedRule {
            get {
                return ResourceManager.GetString("CommentPriceNumberFixedRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Commentaire transformé en ligne de prix {0}..
        /// </summary>
        internal static string CommentToPriceDetail {
            get {
                return ResourceManager.GetString("CommentToPriceDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Type transformé commentaire en prix.
        /// </summary>
        internal static string CommentToPriceRule {
            get {
                return ResourceManager.GetString("CommentToPriceRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} commentaires transformés en ligne de prix..
        /// </summary>
        internal static string CommentToPriceSummary {
            get {
                return ResourceManager.GetString("CommentToPriceSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Configuration invalide.
        /// </summary>
        internal static string ConfigurationConflict {
            get {
                return ResourceManager.GetString("ConfigurationConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Désignation tronquée [{0}] (maximum autorisé: {1})..
        /// </summary>
        internal static string DesignationMaxLengthDetail {
            get {
                return ResourceManager.GetString("DesignationMaxLengthDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Longueur maximum de la désignation.
        /// </summary>
        internal static string DesignationMaxLengthRule {
            get {
                return ResourceManager.GetString("DesignationMaxLengthRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} désignations tronquées..
        /// </summary>
        internal static string DesignationMaxLengthSummary {
            get {
                return ResourceManager.GetString("DesignationMaxLengthSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Identifiant tronqué [{0}].
        /// </summary>
        internal static string IdMaxLengthRule {
            get {
                return ResourceManager.GetString("IdMaxLengthRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Identifiant incorrect [{0}]. Il doit contenir des caractères alphanumériques..
        /// </summary>
        internal static string IdNotAlphaNumericRule {
            get {
                return ResourceManager.GetString("IdNotAlphaNumericRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} lignes supprimées du devis..
        /// </summary>
        internal static string ItemDeletedSummary {
            get {
                return ResourceManager.GetString("ItemDeletedSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Niveau impossible à remonter en termes de lignes sans sous-lignes {0}..
        /// </summary>
        internal static string LevelByBottomDetail {
            get {
                return ResourceManager.GetString("LevelByBottomDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Résolution dépassement niveau : en termes de lignes sans sous-lignes.
        /// </summary>
        internal static string LevelByBottomRule {
            get {
                return ResourceManager.GetString("LevelByBottomRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Niveau impossible à remonter en termes de lignes parentes {0}..
        /// </summary>
        internal static string LevelByTopDetail {
            get {
                return ResourceManager.GetString("LevelByTopDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Résolution dépassement niveau : en termes de lignes parentes.
        /// </summary>
        internal static string LevelByTopRule {
            get {
                return ResourceManager.GetString("LevelByTopRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} lignes ne peuvent pas être montées en raison de contraintes de niveaux..
        /// </summary>
        internal static string LevelUpSummary {
            get {
                return ResourceManager.GetString("LevelUpSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} lignes autorisées en tout..
        /// </summary>
        internal static string MaxLineNumber {
            get {
                return ResourceManager.GetString("MaxLineNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Nombre de lignes maximum du devis dépassé [{0}].
        /// </summary>
        internal static string MaxLineNumberDetail {
            get {
                return ResourceManager.GetString("MaxLineNumberDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Ligne de prix.
        /// </summary>
        internal static string PriceItem {
            get {
                return ResourceManager.GetString("PriceItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0}.{1}.
        /// </summary>
        internal static string PriceNumberConcatString {
            get {
                return ResourceManager.GetString("PriceNumberConcatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix obligatoire dans le document complet..
        /// </summary>
        internal static string PriceNumberMandatoryGlobalDetail {
            get {
                return ResourceManager.GetString("PriceNumberMandatoryGlobalDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix obligatoire dans le chapitre {0}..
        /// </summary>
        internal static string PriceNumberMandatoryLocalDetail {
            get {
                return ResourceManager.GetString("PriceNumberMandatoryLocalDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix obligatoire.
        /// </summary>
        internal static string PriceNumberMandatoryRule {
            get {
                return ResourceManager.GetString("PriceNumberMandatoryRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix tronqué [{0}].
        /// </summary>
        internal static string PriceNumberMaxLengthDetail {
            get {
                return ResourceManager.GetString("PriceNumberMaxLengthDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Longueur maximum de n° de prix atteinte.
        /// </summary>
        internal static string PriceNumberMaxLengthRule {
            get {
                return ResourceManager.GetString("PriceNumberMaxLengthRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} lignes modifiées..
        /// </summary>
        internal static string PriceNumberModifiedSummary {
            get {
                return ResourceManager.GetString("PriceNumberModifiedSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix incorrect (il doit contenir des caractères alphanumériques) dans le document complet..
        /// </summary>
        internal static string PriceNumberNotAlphaNumericGlobalDetail {
            get {
                return ResourceManager.GetString("PriceNumberNotAlphaNumericGlobalDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix incorrect (il doit contenir des caractères alphanumériques) dans le chapitre {0}..
        /// </summary>
        internal static string PriceNumberNotAlphaNumericLocalDetail {
            get {
                return ResourceManager.GetString("PriceNumberNotAlphaNumericLocalDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à N° de prix incorrect.
        /// </summary>
        internal static string PriceNumberNotAlphaNumericRule {
            get {
                return ResourceManager.GetString("PriceNumberNotAlphaNumericRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à numérotation {0}..
        /// </summary>
        internal static string PriceNumberRenumberingRule {
            get {
                return ResourceManager.GetString("PriceNumberRenumberingRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à La quantité de la ligne est obligatoire {0}..
        /// </summary>
        internal static string QuantityMandatoryDetail {
            get {
                return ResourceManager.GetString("QuantityMandatoryDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Quantité obligatoire dans la ligne de prix.
        /// </summary>
        internal static string QuantityMandatoryRule {
            get {
                return ResourceManager.GetString("QuantityMandatoryRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} quantités obligatoires..
        /// </summary>
        internal static string QuantityMandatorySummary {
            get {
                return ResourceManager.GetString("QuantityMandatorySummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} quantités modifiées..
        /// </summary>
        internal static string QuantityModifiedSummary {
            get {
                return ResourceManager.GetString("QuantityModifiedSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Arrondi de la quantité [{0}] à [{1}] avec {2} décimales.
        /// </summary>
        internal static string QuantityRoundDetail {
            get {
                return ResourceManager.GetString("QuantityRoundDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Arrondi de la quantité.
        /// </summary>
        internal static string QuantityRoundRule {
            get {
                return ResourceManager.GetString("QuantityRoundRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} quantités arrondies..
        /// </summary>
        internal static string QuantityRoundSummary {
            get {
                return ResourceManager.GetString("QuantityRoundSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} lignes changées de niveau et/ou de structure..
        /// </summary>
        internal static string StructureModifiedSummary {
            get {
                return ResourceManager.GetString("StructureModifiedSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} prix unitaires modifiés..
        /// </summary>
        internal static string UnitPriceModifiedSummary {
            get {
                return ResourceManager.GetString("UnitPriceModifiedSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Le prix unitaire de la ligne [{1}] est négatif [{0}].
        /// </summary>
        internal static string UnitPriceNotNegativeDetail {
            get {
                return ResourceManager.GetString("UnitPriceNotNegativeDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Prix unitaire négatif.
        /// </summary>
        internal static string UnitPriceNotNegativeRule {
            get {
                return ResourceManager.GetString("UnitPriceNotNegativeRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Arrondi du prix unitaire [{0}] à [{1}] avec {2} décimales.
        /// </summary>
        internal static string UnitPriceRoundDetail {
            get {
                return ResourceManager.GetString("UnitPriceRoundDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Arrondi du prix unitaire.
        /// </summary>
        internal static string UnitPriceRoundRule {
            get {
                return ResourceManager.GetString("UnitPriceRoundRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} messages d&apos;erreurs..
        /// </summary>
        internal static string ValidationErrorSummary {
            get {
                return ResourceManager.GetString("ValidationErrorSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à L&apos;unité d&apos;oeuvre [{0}] contient un caractère non autorisé {1}.
        /// </summary>
        internal static string WorkingUnitForbiddenCharacterDetail {
            get {
                return ResourceManager.GetString("WorkingUnitForbiddenCharacterDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Présence d&apos;un caractère non autorisé dans l&apos;unité d&apos;oeuvre.
        /// </summary>
        internal static string WorkingUnitForbiddenCharacterRule {
            get {
                return ResourceManager.GetString("WorkingUnitForbiddenCharacterRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Unité d&apos;oeuvre tronquée [{0}]..
        /// </summary>
        internal static string WorkingUnitMaxLengthDetail {
            get {
                return ResourceManager.GetString("WorkingUnitMaxLengthDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à Longueur maximum de l&apos;unité d&apos;oeuvre atteinte.
        /// </summary>
        internal static string WorkingUnitMaxLengthRule {
            get {
                return ResourceManager.GetString("WorkingUnitMaxLengthRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Annule la recherche dans les ressources localisées de chaînes semblables à {0} unités d&apos;oeuvre modifiées..
        /// </summary>
        internal static string WorkingUnitModifiedSummary {
            get {
                return ResourceManager.GetString("WorkingUnitModifiedSummary", resourceCulture);
            }
        }
    }
}
