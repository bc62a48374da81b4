namespace EvvaRex.SalesGear.Presentation.Work.Properties {
    using System.Reflection;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvaRex.SalesGear.Presentation.Work.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AdviceErrorMessage_Reset1 {
            get {
                return ResourceManager.GetString("AdviceErrorMessage_Reset1", resourceCulture);
            }
        }
        
        internal static string AdviceErrorMessage_Reset2 {
            get {
                return ResourceManager.GetString("AdviceErrorMessage_Reset2", resourceCulture);
            }
        }
        
        internal static string Advice_NotValid {
            get {
                return ResourceManager.GetString("Advice_NotValid", resourceCulture);
            }
        }

        internal static string Advice_NotValidWithBusinessEntity
        {
            get
            {
                return ResourceManager.GetString("Advice_NotValidWithBusinessEntity", resourceCulture);
            }
        }

        internal static string AdviserFeeNoteText {
            get {
                return ResourceManager.GetString("AdviserFeeNoteText", resourceCulture);
            }
        }
        
        internal static string Archived {
            get {
                return ResourceManager.GetString("Archived", resourceCulture);
            }
        }
        
        internal static string ArchiveFailed {
            get {
                return ResourceManager.GetString("ArchiveFailed", resourceCulture);
            }
        }
        
        internal static string BusinessOverheadsRequired {
            get {
                return ResourceManager.GetString("BusinessOverheadsRequired", resourceCulture);
            }
        }
        
        internal static string BusinessValuationRequired {
            get {
                return ResourceManager.GetString("BusinessValuationRequired", resourceCulture);
            }
        }
        
        internal static string ContractDetails {
            get {
                return ResourceManager.GetString("ContractDetails", resourceCulture);
            }
        }
        
        internal static string Finalisor {
            get {
                return ResourceManager.GetString("Finalisor", resourceCulture);
            }
        }
        
        internal static string ImportFailed {
            get {
                return ResourceManager.GetString("ImportFailed", resourceCulture);
            }
        }
        
        internal static string ImportSuccessful {
            get {
                return ResourceManager.GetString("ImportSuccessful", resourceCulture);
            }
        }
        
        internal static string MAnd {
            get {
                return ResourceManager.GetString("MAnd", resourceCulture);
            }
        }
        
        internal static string MComma {
            get {
                return ResourceManager.GetString("MComma", resourceCulture);
            }
        }
        
        internal static string NotValid {
            get {
                return ResourceManager.GetString("NotValid", resourceCulture);
            }
        }
        
        internal static string OnlyText {
            get {
                return ResourceManager.GetString("OnlyText", resourceCulture);
            }
        }
        
        internal static string OpenFinalisorFailed {
            get {
                return ResourceManager.GetString("OpenFinalisorFailed", resourceCulture);
            }
        }
        
        internal static string QuoteSaved {
            get {
                return ResourceManager.GetString("QuoteSaved", resourceCulture);
            }
        }
        
        internal static string ReloadWorkItem {
            get {
                return ResourceManager.GetString("ReloadWorkItem", resourceCulture);
            }
        }
        
        internal static string RequiredText {
            get {
                return ResourceManager.GetString("RequiredText", resourceCulture);
            }
        }
        
        internal static string SaveFailed {
            get {
                return ResourceManager.GetString("SaveFailed", resourceCulture);
            }
        }
        
        internal static string SaveSuccessful {
            get {
                return ResourceManager.GetString("SaveSuccessful", resourceCulture);
            }
        }
        
        internal static string TrailAdviceFeeNoTransferText {
            get {
                return ResourceManager.GetString("TrailAdviceFeeNoTransferText", resourceCulture);
            }
        }
        
        internal static string TrailAdviceFeeWithTransferText {
            get {
                return ResourceManager.GetString("TrailAdviceFeeWithTransferText", resourceCulture);
            }
        }
        
        internal static string TransferInCurrentContributionNote {
            get {
                return ResourceManager.GetString("TransferInCurrentContributionNote", resourceCulture);
            }
        }
    }
}
