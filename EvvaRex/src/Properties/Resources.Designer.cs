namespace EvvaRex.Properties
{
    /// <summary>
    /// Strings of the EvvaRex assembly (Properties/Resources.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("EvvaRex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Message of a required property without a value.
        /// </summary>
        internal static string FieldIsRequired
        {
            get { return ResourceManager.GetString("FieldIsRequired", resourceCulture); }
        }

        /// <summary>
        /// Description of a required property without a value; {0} is its display name.
        /// </summary>
        internal static string RequiredFieldIsNull
        {
            get { return ResourceManager.GetString("RequiredFieldIsNull", resourceCulture); }
        }
    }
}
