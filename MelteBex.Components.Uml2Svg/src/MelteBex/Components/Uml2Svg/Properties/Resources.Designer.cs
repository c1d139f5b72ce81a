namespace MelteBex.Components.Uml2Svg.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringLookup.Lookup(31104), typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string icon_accepteventaction {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31293), resourceCulture);
            }
        }
        
        public static string icon_activity {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31267), resourceCulture);
            }
        }
        
        public static string icon_actor {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31326), resourceCulture);
            }
        }
        
        public static string icon_class {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31301), resourceCulture);
            }
        }
        
        public static string icon_component {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31416), resourceCulture);
            }
        }
        
        public static string icon_datatype {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31407), resourceCulture);
            }
        }
        
        public static string icon_enumeration {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31683), resourceCulture);
            }
        }
        
        public static string icon_instancespecification {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31781), resourceCulture);
            }
        }
        
        public static string icon_interaction {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31866), resourceCulture);
            }
        }
        
        public static string icon_interface {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31835), resourceCulture);
            }
        }
        
        public static string icon_lifeline {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31818), resourceCulture);
            }
        }
        
        public static string icon_node {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31928), resourceCulture);
            }
        }
        
        public static string icon_none {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31922), resourceCulture);
            }
        }
        
        public static string icon_package {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31908), resourceCulture);
            }
        }
        
        public static string icon_requirement {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31897), resourceCulture);
            }
        }
        
        public static string icon_signal {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31882), resourceCulture);
            }
        }
        
        public static string icon_statemachine {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31998), resourceCulture);
            }
        }
        
        public static string icon_trigger {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31976), resourceCulture);
            }
        }
        
        public static string icon_usecase {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31948), resourceCulture);
            }
        }
        
        public static string template {
            get {
                return ResourceManager.GetString(StringLookup.Lookup(31937), resourceCulture);
            }
        }
    }
}
