namespace Client.Properties {
    
    /// <summary>
    /// The texts the client shows.
    /// </summary>
    internal class Resources {
        
        /// <summary>The question asked before unsaved project changes would be lost.</summary>
        internal static string SaveProjectQuestion {
            get {
                return "The project has unsaved changes. Do you want to save them?";
            }
        }
        
        /// <summary>The version text of a project whose version is not known.</summary>
        internal static string VersionUndefined {
            get {
                return "Undefined";
            }
        }
        
        /// <summary>The screen capture error: {0},{1} is the area's corner, {2} x {3} its size.</summary>
        internal static string err_captureFailure {
            get {
                return "Could not capture the screen area at {0},{1} of {2} x {3} pixels.";
            }
        }
    }
    
    /// <summary>
    /// Gives a text of Resources by its name, as a ResourceManager does (App.reader).
    /// </summary>
    internal class ResourceReader {
        
        public string GetString(string name) {
            return ((string)(typeof(Resources).GetProperty(name, global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic).GetValue(null, null)));
        }
    }
}
