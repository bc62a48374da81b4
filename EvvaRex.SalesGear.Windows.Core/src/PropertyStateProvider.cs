using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Core.Validation;
using EvvaRex.SalesGear.Core;
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace EvvaRex.SalesGear.Windows.Core
{
	/// <summary>
	/// Errorprovider with border icon errors
	/// </summary>
	[ToolboxBitmap(typeof(ErrorProvider))]
	public class PropertyStateProvider : DXErrorProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyStateProvider"/> class.
		/// </summary>
		/// <param name="parentControl">The parent control.</param>
		public PropertyStateProvider(ContainerControl parentControl) : base(parentControl)
		{

		}

		/// <summary>
		/// Initializes a new instance of the DXErrorProvider class with the specified container.
		/// </summary>
		/// <param name="container">An <see cref="T:System.ComponentModel.IContainer">IContainer</see> implementation that represents
		/// 	container for a DXErrorProvider component.</param>
		public PropertyStateProvider(IContainer container)
			: base(container)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyStateProvider"/> class.
		/// </summary>
		public PropertyStateProvider()
		{
		}

		/// <summary>
		/// Backs DisableAll, and false matches its DefaultValue attribute.
		/// </summary>
		private bool bf;

		/// <summary>
		/// Checks whether the specified object is supported.
		/// </summary>
		/// <param name="obj">An object to check.</param>
		/// <returns>true if the specified object is supported; otherwise, false.</returns>
		protected override bool IsDataObjectSupported(object obj)
		{
			// Adds IPropertyStateInfo objects to those the base provider accepts.
			return obj is IPropertyStateInfo || base.IsDataObjectSupported(obj);
		}
		/// <summary>
		/// Gets or sets a value indicating whether to disable all editors
		/// </summary>
		/// <value><c>true</c> if [disable all]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool DisableAll
		{
			get { return bf; }
			set { bf = value; }
		}
		/// <summary>
		/// Gets the error info for a specified object's property.
		/// </summary>
		/// <param name="obj">An object whose property to validate.</param>
		/// <param name="bindToObject">A Binding instance that connects a data object with a control.</param>
		/// <returns>An ErrorInfo instance that specifies the parameters necessary to construct an ErrorIcon.</returns>
		/// <remarks>An <see cref="ErrorInfo"/> instance provides the following data:
		/// <list type="bullet">
		/// <item>
		/// <description>Error type</description>
		/// </item>
		/// <item>
		/// <description>Error text</description>
		/// </item>
		/// <item>
		/// <description>error description</description>
		/// </item>
		/// <item>
		/// <description>Error image</description>
		/// </item>
		/// <item>
		/// <description>Animate error icon</description>
		/// </item>
		/// </list>
		///</remarks>
		protected override ErrorInfo GetErrorInfo(object obj, System.Windows.Forms.Binding bindToObject)
		{
			System.Windows.Forms.BindingManagerBase bindingManager = null;
			// The binding manager is needed to look up properties. Without a container, data
			// source or binding context, the base provider handles the object.
			if (ContainerControl != null && DataSource != null && ContainerControl.BindingContext != null)
				bindingManager = ContainerControl.BindingContext[DataSource, DataMember];
			if(obj is IPropertyStateInfo && bindingManager != null)
			{
				var prop = bindToObject.BindingMemberInfo.BindingField;
				// The lookup ignores case, so the descriptor's exact name is passed to GetInfo.
				// When nothing matches, the binding field is used unchanged.
				var psProp = bindingManager.GetItemProperties().Find(prop, true);
				if (psProp != null)
					prop = psProp.Name;

				if(prop != null)
				{
					var info = new PropertyStateInfo();
					((IPropertyStateInfo)obj).GetInfo(prop, info);

					var edit = bindToObject.Control is BaseEdit ? (BaseEdit)bindToObject.Control : null;
					// Visibility is set only when the control's direct parent is a LayoutControl.
					var layout = bindToObject.Control.Parent is LayoutControl ? (LayoutControl) bindToObject.Control.Parent : null;

					// DisableAll forces every editor read-only whatever its state. ReadOnly is
					// tested as a flag, so it still counts when combined with other states.
					if(edit != null)
						//We should disable the edit when disable all is set or the state is read-only
						edit.Properties.ReadOnly = DisableAll ||  (info.State & State.ReadOnly) == State.ReadOnly;
					//Since CheckEdits and RadioGroups remain grey on readonly we do this hack
					if (edit is CheckEdit || edit is RadioGroup)
					{
						// The colour is reapplied on every call, so the text follows ReadOnly as
						// it changes. Refresh repaints straight away.
						var skin = DevExpress.Skins.CommonSkins.GetSkin(edit.LookAndFeel);
						var disabledColor = skin.Colors[DevExpress.Skins.CommonColors.DisabledText];
						var windowColor = skin.Colors[DevExpress.Skins.CommonColors.WindowText];
						edit.ForeColor = edit.Properties.ReadOnly ? disabledColor : windowColor;
						edit.Refresh();
					}


					if (layout != null)
					{
						var item = layout.GetItemByControl(bindToObject.Control);
						// The item is hidden only when the state equals Invisible exactly.
						// Invisible combined with another flag keeps it visible.
						if (item != null)
							item.Visibility = info.State == State.Invisible
							                  	? LayoutVisibility.Never
							                  	: LayoutVisibility.Always;
					}
						
					// Only IPropertyStateInfo objects get their icon from the state info, while
					// all others get the base result.
					return MapPropertyStateInfo.Convert(info);
				}
			}
			return base.GetErrorInfo(obj, bindToObject);
		}
		protected override void SetErrorInfo(System.Windows.Forms.Control control, string errorText, ErrorType errorType)
		{
			// Error icons on DevExpress editors sit at the middle right, and other controls keep
			// the default alignment.
			var editor = control as BaseEdit;
			if (editor != null)
				editor.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
			base.SetErrorInfo(control, errorText, errorType);
		}
	}
}
