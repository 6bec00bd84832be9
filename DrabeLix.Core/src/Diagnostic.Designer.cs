namespace DrabeLix.Core {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Diagnostic {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Diagnostic() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DrabeLix.Core.Diagnostic", typeof(Diagnostic).GetTypeInfo ().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DebugFindMeActivated {
            get {
                return ResourceManager.GetString("DebugFindMeActivated", resourceCulture);
            }
        }
        
        internal static string DebugFindMeActivating {
            get {
                return ResourceManager.GetString("DebugFindMeActivating", resourceCulture);
            }
        }
        
        internal static string DebugFindMeDeactivated {
            get {
                return ResourceManager.GetString("DebugFindMeDeactivated", resourceCulture);
            }
        }
        
        internal static string ErrorWhileConnectingToDevice {
            get {
                return ResourceManager.GetString("ErrorWhileConnectingToDevice", resourceCulture);
            }
        }
        
        internal static string ErrorWhileDiscoveringCharacteristics {
            get {
                return ResourceManager.GetString("ErrorWhileDiscoveringCharacteristics", resourceCulture);
            }
        }
        
        internal static string ErrorWhileScanningDevices {
            get {
                return ResourceManager.GetString("ErrorWhileScanningDevices", resourceCulture);
            }
        }
    }
}
