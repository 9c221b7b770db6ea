#pragma warning disable 1591

namespace ContactMp3 {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LngRus {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LngRus() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ContactMp3.LngRus", typeof(LngRus).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        
        internal static string ApplySet {
            get {
                return ResourceManager.GetString("ApplySet", resourceCulture);
            }
        }
        
        internal static string BeforeRestart {
            get {
                return ResourceManager.GetString("BeforeRestart", resourceCulture);
            }
        }
        
        internal static string BTBrowse {
            get {
                return ResourceManager.GetString("BTBrowse", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CatalogView {
            get {
                return ResourceManager.GetString("CatalogView", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorLoadFile {
            get {
                return ResourceManager.GetString("ErrorLoadFile", resourceCulture);
            }
        }
        
        internal static string IncorrectDir {
            get {
                return ResourceManager.GetString("IncorrectDir", resourceCulture);
            }
        }
        
        internal static string InfoLabel1 {
            get {
                return ResourceManager.GetString("InfoLabel1", resourceCulture);
            }
        }
        
        internal static string InfoLabel2 {
            get {
                return ResourceManager.GetString("InfoLabel2", resourceCulture);
            }
        }
        
        internal static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        internal static string LangSet {
            get {
                return ResourceManager.GetString("LangSet", resourceCulture);
            }
        }
        
        internal static string LBMelody {
            get {
                return ResourceManager.GetString("LBMelody", resourceCulture);
            }
        }
        
        internal static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        internal static string MenuAbout {
            get {
                return ResourceManager.GetString("MenuAbout", resourceCulture);
            }
        }
        
        internal static string MenuCategory {
            get {
                return ResourceManager.GetString("MenuCategory", resourceCulture);
            }
        }
        
        internal static string MenuContact {
            get {
                return ResourceManager.GetString("MenuContact", resourceCulture);
            }
        }
        
        internal static string MenuExit {
            get {
                return ResourceManager.GetString("MenuExit", resourceCulture);
            }
        }
        
        internal static string MenuFile {
            get {
                return ResourceManager.GetString("MenuFile", resourceCulture);
            }
        }
        
        internal static string MenuLoad {
            get {
                return ResourceManager.GetString("MenuLoad", resourceCulture);
            }
        }
        
        internal static string MenuProperty {
            get {
                return ResourceManager.GetString("MenuProperty", resourceCulture);
            }
        }
        
        internal static string MenuSave {
            get {
                return ResourceManager.GetString("MenuSave", resourceCulture);
            }
        }
        
        internal static string MenuType {
            get {
                return ResourceManager.GetString("MenuType", resourceCulture);
            }
        }
        
        internal static string MenuUsingEmail {
            get {
                return ResourceManager.GetString("MenuUsingEmail", resourceCulture);
            }
        }
        
        internal static string NameLabelCateg {
            get {
                return ResourceManager.GetString("NameLabelCateg", resourceCulture);
            }
        }
        
        internal static string NameLabelCont {
            get {
                return ResourceManager.GetString("NameLabelCont", resourceCulture);
            }
        }
        
        internal static string NoCategory {
            get {
                return ResourceManager.GetString("NoCategory", resourceCulture);
            }
        }
        
        internal static string NoLoad {
            get {
                return ResourceManager.GetString("NoLoad", resourceCulture);
            }
        }
        
        internal static string ProgramLose {
            get {
                return ResourceManager.GetString("ProgramLose", resourceCulture);
            }
        }
        
        internal static string SaveSuccesed {
            get {
                return ResourceManager.GetString("SaveSuccesed", resourceCulture);
            }
        }
        
        internal static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
