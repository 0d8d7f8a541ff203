namespace QuaneniaSoftware.Products.Docking.Interop.Prism {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneniaSoftware.Products.Docking.Interop.Prism.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get => resourceCulture;
            set => resourceCulture = value;
        }
        
        public static string ExDockSiteHasDocumentItemsSource => ResourceManager.GetString("ExDockSiteHasDocumentItemsSource", resourceCulture);
        
        public static string ExDockSiteHasToolItemsSource => ResourceManager.GetString("ExDockSiteHasToolItemsSource", resourceCulture);
        
        public static string ExRegionNameCannotBeChanged => ResourceManager.GetString("ExRegionNameCannotBeChanged", resourceCulture);
        
        public static string ExRegionViewAlreadyExists => ResourceManager.GetString("ExRegionViewAlreadyExists", resourceCulture);
        
        public static string ExRegionViewNameAlreadyExists => ResourceManager.GetString("ExRegionViewNameAlreadyExists", resourceCulture);
        
        public static string ExRegionViewNotFound => ResourceManager.GetString("ExRegionViewNotFound", resourceCulture);
        
        public static string ExStringCannotBeNullOrEmpty => ResourceManager.GetString("ExStringCannotBeNullOrEmpty", resourceCulture);
    }
}
