namespace Lorsatro.SELDATRA.Processing.Referencing {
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
    internal class LinkedItemsProcessRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LinkedItemsProcessRes() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorsatro.SELDATRA.Processing.Referencing.LinkedItemsProcessRes", typeof(LinkedItemsProcessRes).Assembly);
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
        
        internal static string DuplicateDetail {
            get {
                return ResourceManager.GetString("DuplicateDetail", resourceCulture);
            }
        }
        
        internal static string ImportDuplicateSummary {
            get {
                return ResourceManager.GetString("ImportDuplicateSummary", resourceCulture);
            }
        }
        
        internal static string ImportLinkedActivatedSummary {
            get {
                return ResourceManager.GetString("ImportLinkedActivatedSummary", resourceCulture);
            }
        }
        
        internal static string ImportLinkedActivationSummary {
            get {
                return ResourceManager.GetString("ImportLinkedActivationSummary", resourceCulture);
            }
        }
        
        internal static string ImportLinkedDeactivatedSummary {
            get {
                return ResourceManager.GetString("ImportLinkedDeactivatedSummary", resourceCulture);
            }
        }
        
        internal static string ImportLinkedDeactivationSummary {
            get {
                return ResourceManager.GetString("ImportLinkedDeactivationSummary", resourceCulture);
            }
        }
        
        internal static string ImportLinkedSummary {
            get {
                return ResourceManager.GetString("ImportLinkedSummary", resourceCulture);
            }
        }
        
        internal static string LinkedDetail {
            get {
                return ResourceManager.GetString("LinkedDetail", resourceCulture);
            }
        }
        
        internal static string ReferenceItemDetail {
            get {
                return ResourceManager.GetString("ReferenceItemDetail", resourceCulture);
            }
        }
        
        internal static string UnitPriceDifferentDuplicateDetail {
            get {
                return ResourceManager.GetString("UnitPriceDifferentDuplicateDetail", resourceCulture);
            }
        }
        
        internal static string UnitPriceDifferentDuplicateSummary {
            get {
                return ResourceManager.GetString("UnitPriceDifferentDuplicateSummary", resourceCulture);
            }
        }
        
        internal static string UnitPriceDifferentLinkedDetail {
            get {
                return ResourceManager.GetString("UnitPriceDifferentLinkedDetail", resourceCulture);
            }
        }
        
        internal static string UnitPriceDifferentLinkedSummary {
            get {
                return ResourceManager.GetString("UnitPriceDifferentLinkedSummary", resourceCulture);
            }
        }
    }
}
