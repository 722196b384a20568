#pragma warning disable 1591

namespace MMOTE.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MMOTE.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// The device seed: the mouse's vendor and product ids.
        /// </summary>
        internal static string MMOTE_seed {
            get {
                return ResourceManager.GetString("MMOTE_seed");
            }
        }
        
        /// <summary>
        /// The default profile: no commands.
        /// </summary>
        internal static string Default {
            get {
                return ResourceManager.GetString("Default");
            }
        }
    }
}
