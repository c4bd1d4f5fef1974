namespace UpdatePackage.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UpdateWizardFormResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal UpdateWizardFormResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("UpdatePackage.Properties.UpdateWizardFormResources", typeof(UpdateWizardFormResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap Done16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Done16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap LanteRaUpdate_Logo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Logo", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap SquareEnabled16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SquareEnabled16", resourceCulture)));
            }
        }
    }
}
