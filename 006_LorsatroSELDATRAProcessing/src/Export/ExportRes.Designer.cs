namespace Lorsatro.SELDATRA.Processing.Export {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado, para pesquisar cadeias localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExportRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExportRes() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorsatro.SELDATRA.Processing.Export.ExportRes", typeof(ExportRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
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
        
        internal static string ConversionError {
            get {
                return ResourceManager.GetString("ConversionError", resourceCulture);
            }
        }
        
        internal static string FirstLinesNotRead {
            get {
                return ResourceManager.GetString("FirstLinesNotRead", resourceCulture);
            }
        }
        
        internal static string MsgExportDataNotDefinedException {
            get {
                return ResourceManager.GetString("MsgExportDataNotDefinedException", resourceCulture);
            }
        }
        
        internal static string MsgExportDataTwiceDefinedException {
            get {
                return ResourceManager.GetString("MsgExportDataTwiceDefinedException", resourceCulture);
            }
        }
        
        internal static string ReportIdNotFound {
            get {
                return ResourceManager.GetString("ReportIdNotFound", resourceCulture);
            }
        }
        
        internal static string ReportIdNotFoundSummary {
            get {
                return ResourceManager.GetString("ReportIdNotFoundSummary", resourceCulture);
            }
        }
        
        internal static string ReportPriceItemNotExported {
            get {
                return ResourceManager.GetString("ReportPriceItemNotExported", resourceCulture);
            }
        }
        
        internal static string ReportPriceItemNotExportedSummary {
            get {
                return ResourceManager.GetString("ReportPriceItemNotExportedSummary", resourceCulture);
            }
        }
        
        internal static string ReportQuantityRoundDifferent {
            get {
                return ResourceManager.GetString("ReportQuantityRoundDifferent", resourceCulture);
            }
        }
        
        internal static string ReportQuantityRoundDifferentSummary {
            get {
                return ResourceManager.GetString("ReportQuantityRoundDifferentSummary", resourceCulture);
            }
        }
        
        internal static string ReportQuantityUpdated {
            get {
                return ResourceManager.GetString("ReportQuantityUpdated", resourceCulture);
            }
        }
        
        internal static string ReportQuantityUpdatedSummary {
            get {
                return ResourceManager.GetString("ReportQuantityUpdatedSummary", resourceCulture);
            }
        }
        
        internal static string ReportTitle {
            get {
                return ResourceManager.GetString("ReportTitle", resourceCulture);
            }
        }
        
        internal static string ReportUncostedPriceItem {
            get {
                return ResourceManager.GetString("ReportUncostedPriceItem", resourceCulture);
            }
        }
        
        internal static string ReportUncostedPriceItemSummary {
            get {
                return ResourceManager.GetString("ReportUncostedPriceItemSummary", resourceCulture);
            }
        }
        
        internal static string ReportUnitPriceRoundDifferent {
            get {
                return ResourceManager.GetString("ReportUnitPriceRoundDifferent", resourceCulture);
            }
        }
        
        internal static string ReportUnitPriceRoundDifferentSummary {
            get {
                return ResourceManager.GetString("ReportUnitPriceRoundDifferentSummary", resourceCulture);
            }
        }
        
        internal static string ReportUnitPriceUpdated {
            get {
                return ResourceManager.GetString("ReportUnitPriceUpdated", resourceCulture);
            }
        }
        
        internal static string ReportUnitPriceUpdatedSummary {
            get {
                return ResourceManager.GetString("ReportUnitPriceUpdatedSummary", resourceCulture);
            }
        }
        
        internal static string ReportUnitPriceZero {
            get {
                return ResourceManager.GetString("ReportUnitPriceZero", resourceCulture);
            }
        }
        
        internal static string ReportUnitPriceZeroSummary {
            get {
                return ResourceManager.GetString("ReportUnitPriceZeroSummary", resourceCulture);
            }
        }
    }
}
