// Stands in for the missing generated designer of this project's Resources.resx: one property per key the code reads.
namespace EvvaRex.SalesGear.Interop.Risk.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvaRex.SalesGear.Interop.Risk.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string PaidOver {
            get {
                return ResourceManager.GetString("PaidOver", resourceCulture);
            }
        }
        
        internal static string risk_RuleValidIRPRating {
            get {
                return ResourceManager.GetString("risk_RuleValidIRPRating", resourceCulture);
            }
        }
        
        internal static string RiskRemunerationPaymentOption {
            get {
                return ResourceManager.GetString("RiskRemunerationPaymentOption", resourceCulture);
            }
        }
        
        internal static string RiskRemunerationPaymentOptions {
            get {
                return ResourceManager.GetString("RiskRemunerationPaymentOptions", resourceCulture);
            }
        }
        
        internal static string RuleSACICAPICombination {
            get {
                return ResourceManager.GetString("RuleSACICAPICombination", resourceCulture);
            }
        }
    }
}
