namespace UpdatePackage.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UpdateProgressPageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal UpdateProgressPageResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("UpdatePackage.Properties.UpdateProgressPageResources", typeof(UpdateProgressPageResources).Assembly);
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
        
        internal static string strCopyNewFiles_de {
            get {
                return ResourceManager.GetString("strCopyNewFiles_de", resourceCulture);
            }
        }
        
        internal static string strCopyNewFiles_en {
            get {
                return ResourceManager.GetString("strCopyNewFiles_en", resourceCulture);
            }
        }
        
        internal static string strCreateBackup_de {
            get {
                return ResourceManager.GetString("strCreateBackup_de", resourceCulture);
            }
        }
        
        internal static string strCreateBackup_en {
            get {
                return ResourceManager.GetString("strCreateBackup_en", resourceCulture);
            }
        }
        
        internal static string strCurrentFile_de {
            get {
                return ResourceManager.GetString("strCurrentFile_de", resourceCulture);
            }
        }
        
        internal static string strCurrentFile_en {
            get {
                return ResourceManager.GetString("strCurrentFile_en", resourceCulture);
            }
        }
        
        internal static string strDontCreateBackup_de {
            get {
                return ResourceManager.GetString("strDontCreateBackup_de", resourceCulture);
            }
        }
        
        internal static string strDontCreateBackup_en {
            get {
                return ResourceManager.GetString("strDontCreateBackup_en", resourceCulture);
            }
        }
        
        internal static string strFinalizeUpdate_de {
            get {
                return ResourceManager.GetString("strFinalizeUpdate_de", resourceCulture);
            }
        }
        
        internal static string strFinalizeUpdate_en {
            get {
                return ResourceManager.GetString("strFinalizeUpdate_en", resourceCulture);
            }
        }
        
        internal static string strUpdateProgress_de {
            get {
                return ResourceManager.GetString("strUpdateProgress_de", resourceCulture);
            }
        }
        
        internal static string strUpdateProgress_en {
            get {
                return ResourceManager.GetString("strUpdateProgress_en", resourceCulture);
            }
        }
        
        internal static string strUpdatingSoftware_de {
            get {
                return ResourceManager.GetString("strUpdatingSoftware_de", resourceCulture);
            }
        }
        
        internal static string strUpdatingSoftware_en {
            get {
                return ResourceManager.GetString("strUpdatingSoftware_en", resourceCulture);
            }
        }
    }
}
