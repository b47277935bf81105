namespace Belvotra.PackMage.Resolution.Properties {
    /// <summary>
    ///   The resources of the Resolution part: the DXF templates CadBox and CadBlock
    ///   (resx/Belvotra.PackMage.Resolution.Properties.Resources.resx).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belvotra.PackMage.Resolution.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   A DXF drawing with the layers SolidLayer and DashLayer whose ENTITIES section is the
        ///   placeholder $RalberixInsert$.
        /// </summary>
        internal static string CadBox {
            get {
                return ResourceManager.GetString("CadBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The same drawing with the placeholder $RalberixInsert$ in the BLOCKS section, for block
        ///   definitions.
        /// </summary>
        internal static string CadBlock {
            get {
                return ResourceManager.GetString("CadBlock", resourceCulture);
            }
        }
    }
}
