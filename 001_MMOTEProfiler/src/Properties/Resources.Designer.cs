#pragma warning disable 1591

namespace MMOTE_Profiler.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MMOTE_Profiler.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// The icon shown while the program in front has no profile: blank.
        /// </summary>
        internal static byte[] Unprofiled {
            get {
                return (byte[])ResourceManager.GetObject("Unprofiled");
            }
        }
        
        /// <summary>
        /// The icon shown while the program in front has a profile: blank.
        /// </summary>
        internal static byte[] Profiled {
            get {
                return (byte[])ResourceManager.GetObject("Profiled");
            }
        }
    }
}
