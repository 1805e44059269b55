namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiHardwareTest.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Testing...
        /// </summary>
        internal static string HardwareTest_ActivityName {
            get {
                return ResourceManager.GetString("HardwareTest_ActivityName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test has been completed.
        /// </summary>
        internal static string HardwareTest_TestCompletedMessage {
            get {
                return ResourceManager.GetString("HardwareTest_TestCompletedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test has not been started.
        /// </summary>
        internal static string HardwareTest_TestNotStartedMessage {
            get {
                return ResourceManager.GetString("HardwareTest_TestNotStartedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware test
        /// </summary>
        internal static string HardwareTest_Warning_DialogCaption {
            get {
                return ResourceManager.GetString("HardwareTest_Warning_DialogCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test is still running. Do you want to stop it and close?
        /// </summary>
        internal static string HardwareTest_Warning_TestInProgressOnClose {
            get {
                return ResourceManager.GetString("HardwareTest_Warning_TestInProgressOnClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test failed.
        /// </summary>
        internal static string HardwareTesT_TestFailedMessage {
            get {
                return ResourceManager.GetString("HardwareTesT_TestFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap small_btn_play {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("small_btn_play", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap small_btn_play_disabled {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("small_btn_play_disabled", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap small_btn_play_over {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("small_btn_play_over", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap small_btn_play_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("small_btn_play_pressed", resourceCulture)));
            }
        }
    }
}
