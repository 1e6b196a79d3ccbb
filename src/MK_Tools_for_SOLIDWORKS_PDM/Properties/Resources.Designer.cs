namespace MK_Tools_for_SOLIDWORKS_PDM.Properties {
    
    
    /// <summary>
    /// Strongly typed access to Resources.resx: the switch icons and the error icon (blank
    /// placeholders).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MK_Tools_for_SOLIDWORKS_PDM.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Icon Fehler {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Fehler")));
            }
        }
    }
}
