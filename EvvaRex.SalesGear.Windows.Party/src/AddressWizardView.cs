/*
 * Runs a three-page address wizard. The first page picks an address sub type, the second has the
 * user type address lines and pick a suburb and city row from a grid, and the third shows a
 * read-only summary. State is shared through one Address: obsAddress binds it to the editors, and
 * the radio group writes SubType back to it. The caller supplies the row list, starting index,
 * selection callback and validity check as delegates, and pushes the type list and labels through
 * setters. Activate must run before page 2 is filled, because PopulatePage2 and SetLine1EditMask
 * read _address.SubType.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Windows.Party
{
    public class AddressWizardView : ModalView, IAddressWizardView
    {
        /// <summary>
        /// Title prefixes for pages 2 and 3. The sub type's text is appended, both in Activate and
        /// whenever the radio value changes.
        /// </summary>
        private static readonly string Page2 = "Enter the address details: ";
        private static readonly string Page3 = "Address details: ";
        /// <summary>
        /// Format for the copy checkbox caption. Its {0} receives the AddressSubType passed to
        /// CreateCopy, replacing the designer caption.
        /// </summary>
        private static readonly string Copy = "Is {0} the same?";
        /// <summary>
        /// Set by Activate and read by PopulatePage2, SetLine1EditMask and the page-2 Next check.
        /// It is the same object as obsAddress.DataSource.
        /// </summary>
        private Address _address;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.CompletionWizardPage wpFinish;
        private DevExpress.XtraWizard.WizardControl wcAddress;
        private DevExpress.XtraWizard.WizardPage wpAddressType;
        private ObjectBindingSource obsAddress;
        private DevExpress.XtraEditors.TextEdit teLine2;
        private DevExpress.XtraEditors.LabelControl lblLine2;
        private DevExpress.XtraEditors.TextEdit teLine1;
        private DevExpress.XtraEditors.LabelControl lblLine1;
        private DevExpress.XtraWizard.WelcomeWizardPage wwpAddress;
        private DevExpress.XtraEditors.RadioGroup rgType;
        private ObjectBindingSource obsAddressInfo;
        private ExGridControl gcAddressInfo;
        private ExGridView gvAddressInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colBoxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colStreetCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSuburb;
        private DevExpress.XtraGrid.Columns.GridColumn colTown;
        private DevExpress.XtraGrid.Columns.GridColumn colStreetDelivery;
        private PropertyStateProvider pspAddress;
        private DevExpress.XtraEditors.LabelControl lcNote;
        /// <summary>
        /// textEdit1 to textEdit5 sit on the finish page. They are disabled, read-only, and bound
        /// to Line1Prefixed, Line2Prefixed, Suburb, City and PostalCode.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit5;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.CheckEdit ceCopy;
        private DevExpress.XtraEditors.TextEdit tePostCode;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit teTown;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit teSuburb;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public AddressWizardView()
        {
            InitializeComponent();
        }

        public void Activate(AddressParameters subject)
        {
            // The binding source and _address refer to the same Address, so edits in the bound
            // editors show up in _address.
            obsAddress.DataSource = subject.Address;
            _address = subject.Address;
            // With no sub type yet, the page titles keep their designer text until a type is
            // picked.
            if (_address.SubType != null)
            {
                wpAddressType.Text = Page2 + _address.SubType;
                wpFinish.Text = Page3 + _address.SubType;
            }
        }

        public void AssignSubject(object subject) {}

        /// <summary>
        /// Each radio item's value is the AddressSubType itself and its caption is the Description.
        /// Because rgType.EditValue is bound to Address.SubType, picking an item stores that object
        /// on the address.
        /// </summary>
        public IEnumerable<AddressSubType> SubTypes
        {
            set
            {
                rgType.Properties.Items.Clear();
                rgType.Properties.Items.Clear();
                foreach (AddressSubType val in value)
                {
                    rgType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(val, val.Description));
                }
            }
        }

        /// <summary>
        /// Called each time PopulatePage2 runs, so the grid list is rebuilt on every entry to page
        /// 2.
        /// </summary>
        public Func<IList<AddressInfo>> AddressInfos { get; set; }

        /// <summary>
        /// Arguments are, in order, suburb, city, box code and street code. It is called from the
        /// page-2 Next check, the double-click handler and SelectionChanged on Refresh.
        /// </summary>
        public Action<CultureString, CultureString, string, string> AddressSelected { get; set; }

        /// <summary>
        /// Returns a list index, not a grid row handle. The grid Load handler converts it into a
        /// row handle.
        /// </summary>
        public Func<int> SelectedAddressInfo { get; set; }

        public string Line1Label
        {
            set { lblLine1.Text = value; }
        }

        public string Line2Label
        {
            set { lblLine2.Text = value; }
        }

        public string Line1
        {
            get { return teLine1.Text; }
            set { teLine1.Text = value; }
        }

        public string Line2
        {
            get { return teLine2.Text; }
            set { teLine2.Text = value; }
        }

        public bool StartLastPage
        {
            // Only true has an effect. The finish page is shown at once, and page 2 is still
            // filled so that going Back finds the code column, filter and list set up.
            set
            {
                if (value)
                {
                    wcAddress.SelectedPage = wpFinish;
                    PopulatePage2();
                }
            }
        }

        /// <summary>
        /// Checked only after a double-click on a row. A true result moves the wizard one page
        /// forward.
        /// </summary>
        public Func<bool> IsValid { get; set; }

        private void PopulatePage2()
        {
            // For Physical and Postal the Code column shows StreetCode. For all other types it
            // shows BoxCode.
            colStreetCode.FieldName = _address.SubType == AddressSubTypes.Physical || _address.SubType == AddressSubTypes.Postal ? "StreetCode" : "BoxCode";
            SetLine1EditMask();
            teLine2.Enabled = _address.SubType.Id != "POBox";
            // Replacing the data source can move the grid's focus, so the focused row handle is
            // taken first and put back after the new list is bound.
            int num = gvAddressInfo.FocusedRowHandle;
            obsAddressInfo.DataSource = this.AddressInfos();
            gvAddressInfo.FocusedRowHandle = num;
        }

        private void SetLine1EditMask()
        {
            // Physical and Postal lines allow letters, digits and whitespace. Every other type
            // allows digits only, so "A" is blocked and "7" passes. This runs on each
            // PopulatePage2, so the filter follows the current type.
            if (_address.SubType.Id == "Physical" || _address.SubType.Id == "Postal")
            {
                this.line1RegEx = "[^a-zA-Z0-9\\s]";
            }
            else
            {
                this.line1RegEx = "[^0-9]";
            }
        }

        /// <summary>
        /// Patterns match the characters to reject, not the ones to allow. line1RegEx starts at the
        /// letters, digits and whitespace form, and SetLine1EditMask replaces it. line2RegEx is
        /// never reassigned.
        /// </summary>
        private string line1RegEx = "[^a-zA-Z0-9\\s]";
        private string line2RegEx = "[^a-zA-Z0-9\\s]";

        public AddressSubType CreateCopy
        {
            set
            {
                // The checkbox is hidden when there is no other type to copy to. Its caption is
                // built from the Copy format and replaces the designer caption.
                ceCopy.Visible = value != null;
                ceCopy.Text = string.Format(Copy, value);
            }
        }

        public bool CopySelected
        {
            get { return ceCopy.Checked; }
        }

        /// <summary>
        /// Setting e.Handled to true keeps the wizard on the current page.
        /// </summary>
        private void wcAddress_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // The first page has no default choice. Next is blocked until a radio item gives a
            // non-null EditValue.
            if (e.Page == wwpAddress)
            {
                if (rgType.EditValue == null)
                {
                    e.Handled = true;
                    return;
                }
                // Page 2 is prepared here, before it is shown, so the code column, line-1 filter
                // and grid list all match the chosen type.
                PopulatePage2();
            }
            else
            {
                if (e.Page == wpAddressType)
                {
                    // Leaving page 2 needs a suburb or a city. If both strings are empty, the user
                    // stays on the page.
                    bool flag = _address.SuburbString != string.Empty || _address.CityString != string.Empty;

                    if (!flag)
                    {
                        MessageBox.Show("Please select suburb/city/town details.", "Address Wizard");
                        e.Handled = true;
                        return;
                    }

                    // The focused row is reported rather than the selected one. If no row is
                    // selected, the address's current values are sent back instead.
                    if (AddressSelected != null && gvAddressInfo.SelectedRowsCount > 0)
                    {
                        AddressInfo addressInfo = (AddressInfo)this.gvAddressInfo.GetFocusedRow();
                        // Clearing Handled lets the wizard advance to the finish page after the
                        // caller has received the row's values.
                        AddressSelected(addressInfo.Suburb, addressInfo.City, addressInfo.BoxCode, addressInfo.StreetCode);
                        e.Handled = false;
                    }
                    else
                    {
                        AddressSelected(_address.SuburbString, _address.CityString, _address.BoxCode, _address.StreetCode);
                    }
                }
            }
        }

        private void gcAddressInfo_Load(object sender, EventArgs e)
        {
            // SelectedAddressInfo gives a list index, which is turned into a row handle because
            // the grid's sort order differs from the list order.
            int rowHandle = this.gvAddressInfo.GetRowHandle(this.SelectedAddressInfo());
            this.gvAddressInfo.FocusedRowHandle = rowHandle;
        }

        private void gvAddressInfo_DoubleClick(object sender, EventArgs e)
        {
            // The mouse position is read when the double-click arrives and converted to grid
            // client coordinates, then hit-tested to find the row under the pointer.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = this.gvAddressInfo.CalcHitInfo(this.gcAddressInfo.PointToClient(System.Windows.Forms.Cursor.Position));
            // Clicks on headers, empty space or group rows are ignored. Only a data row updates
            // focus and reports a selection.
            if (gridHitInfo.InRow && !this.gvAddressInfo.IsGroupRow(gridHitInfo.RowHandle))
            {
                this.gvAddressInfo.FocusedRowHandle = gridHitInfo.RowHandle;
                AddressInfo addressInfo = (AddressInfo)this.gvAddressInfo.GetFocusedRow();
                if (addressInfo != null && this.AddressSelected != null)
                {
                    this.AddressSelected(addressInfo.Suburb, addressInfo.City, addressInfo.BoxCode, addressInfo.StreetCode);
                }
                if (addressInfo != null && this.IsValid != null && this.IsValid())
                {
                    // Increments the page index by one, so from page 2 this goes to the finish
                    // page. This happens only when IsValid exists and returns true.
                    this.wcAddress.SelectedPageIndex++;
                }
            }
        }

        private void rgType_EditValueChanged(object sender, EventArgs e)
        {
            // The page titles follow the chosen type as soon as the radio value changes.
            wpAddressType.Text = Page2 + rgType.EditValue;
            wpFinish.Text = Page3 + rgType.EditValue;
        }

        private void gvAddressInfo_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // MultiSelect is on in the view, so this handler trims the selection and reports the
            // remaining row on Refresh.
            if (e.Action == System.ComponentModel.CollectionChangeAction.Add || e.Action == System.ComponentModel.CollectionChangeAction.Refresh)
            {
                // Only Add and Refresh actions get here. When more than one row is selected, the
                // first entry of GetSelectedRows is unselected, so two selected rows become one.
                int[] selectedRows = gvAddressInfo.GetSelectedRows();
                if (selectedRows.Length > 0)
                {
                    if (selectedRows.Length > 1)
                    {
                        gvAddressInfo.UnselectRow(selectedRows[0]);
                    }

                    if (e.Action == System.ComponentModel.CollectionChangeAction.Refresh)
                    {
                        // The grid is sorted by suburb and can be filtered, so row handles differ
                        // from list positions. The handle is mapped to the list index before the
                        // item is read.
                        int index = gvAddressInfo.GetDataSourceRowIndex(selectedRows[0]);
                        AddressInfo addressInfo = obsAddressInfo[index] as AddressInfo;
                        AddressSelected(addressInfo.Suburb, addressInfo.City, addressInfo.BoxCode, addressInfo.StreetCode);
                    }
                }
            }
        }

        /// <summary>
        /// The pattern lists the characters to reject. Backspace (char 8) matches none of the
        /// allowed classes, so without this early return the user could not delete.
        /// </summary>
        private void teLine1_KeyPress(object sender, KeyPressEventArgs e)
        {
            const char BACKSPACE_KEY = (char)8;

            if (e.KeyChar == BACKSPACE_KEY)
                return;

            // The pattern field is read on every key press, so a change made by SetLine1EditMask
            // takes effect at the next keystroke without rebinding. For example, a POBox type uses
            // "[^0-9]", so pressing "x" sets Handled and the character is dropped.
            Regex reg = new Regex(line1RegEx);
            if (reg.IsMatch(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        private void teLine2_KeyPress(object sender, KeyPressEventArgs e)
        {
            const char BACKSPACE_KEY = (char)8;

            if (e.KeyChar == BACKSPACE_KEY)
                return;

            Regex reg = new Regex(line2RegEx);
            if (reg.IsMatch(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// components owns the two binding sources and the state provider created with it in
        /// InitializeComponent, so they are disposed here with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three pages in the order welcome, details, finish. It binds the details and
        /// summary editors to obsAddress and the grid to obsAddressInfo. rgType writes SubType on
        /// every property change, and the grid is sorted by suburb with an auto-filter row.
        /// NextClick, Load, SelectionChanged, both KeyPress handlers and EditValueChanged are
        /// hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wpFinish = new DevExpress.XtraWizard.CompletionWizardPage();
            this.ceCopy = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit5 = new DevExpress.XtraEditors.TextEdit();
            this.obsAddress = new ObjectBindingSource(this.components);
            this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.wcAddress = new DevExpress.XtraWizard.WizardControl();
            this.wpAddressType = new DevExpress.XtraWizard.WizardPage();
            this.tePostCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.teTown = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.teSuburb = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lcNote = new DevExpress.XtraEditors.LabelControl();
            this.gcAddressInfo = new ExGridControl();
            this.obsAddressInfo = new ObjectBindingSource(this.components);
            this.gvAddressInfo = new ExGridView();
            this.colBoxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuburb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStreetCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStreetDelivery = new DevExpress.XtraGrid.Columns.GridColumn();
            this.teLine2 = new DevExpress.XtraEditors.TextEdit();
            this.lblLine2 = new DevExpress.XtraEditors.LabelControl();
            this.teLine1 = new DevExpress.XtraEditors.TextEdit();
            this.lblLine1 = new DevExpress.XtraEditors.LabelControl();
            this.wwpAddress = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.rgType = new DevExpress.XtraEditors.RadioGroup();
            this.pspAddress = new PropertyStateProvider(this.components);
            this.wpFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcAddress)).BeginInit();
            this.wcAddress.SuspendLayout();
            this.wpAddressType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tePostCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSuburb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAddressInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAddressInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAddressInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLine1.Properties)).BeginInit();
            this.wwpAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // wpFinish
            // 
            this.wpFinish.Controls.Add(this.ceCopy);
            this.wpFinish.Controls.Add(this.textEdit5);
            this.wpFinish.Controls.Add(this.textEdit4);
            this.wpFinish.Controls.Add(this.textEdit3);
            this.wpFinish.Controls.Add(this.textEdit2);
            this.wpFinish.Controls.Add(this.textEdit1);
            this.wpFinish.Name = "wpFinish";
            this.wpFinish.Size = new System.Drawing.Size(535, 312);
            this.wpFinish.Text = "Address details";
            // 
            // ceCopy
            // 
            this.ceCopy.Location = new System.Drawing.Point(88, 212);
            this.ceCopy.Name = "ceCopy";
            this.ceCopy.Properties.Caption = "Is %s the same?";
            this.ceCopy.Size = new System.Drawing.Size(330, 19);
            this.ceCopy.TabIndex = 5;
            // 
            // textEdit5
            // 
            this.textEdit5.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "PostalCode", true));
            this.textEdit5.Enabled = false;
            this.textEdit5.Location = new System.Drawing.Point(90, 153);
            this.textEdit5.Name = "textEdit5";
            this.textEdit5.Properties.ReadOnly = true;
            this.textEdit5.Size = new System.Drawing.Size(83, 20);
            this.textEdit5.TabIndex = 4;
            // 
            // obsAddress
            // 
            this.obsAddress.DataSource = typeof(Address);
            // 
            // textEdit4
            // 
            this.textEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "City", true));
            this.textEdit4.Enabled = false;
            this.textEdit4.Location = new System.Drawing.Point(90, 127);
            this.textEdit4.Name = "textEdit4";
            this.textEdit4.Properties.ReadOnly = true;
            this.textEdit4.Size = new System.Drawing.Size(276, 20);
            this.textEdit4.TabIndex = 3;
            // 
            // textEdit3
            // 
            this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "Suburb", true));
            this.textEdit3.Enabled = false;
            this.textEdit3.Location = new System.Drawing.Point(90, 101);
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Properties.ReadOnly = true;
            this.textEdit3.Size = new System.Drawing.Size(276, 20);
            this.textEdit3.TabIndex = 2;
            // 
            // textEdit2
            // 
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "Line2Prefixed", true));
            this.textEdit2.Enabled = false;
            this.textEdit2.Location = new System.Drawing.Point(90, 75);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Properties.ReadOnly = true;
            this.textEdit2.Size = new System.Drawing.Size(276, 20);
            this.textEdit2.TabIndex = 1;
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "Line1Prefixed", true));
            this.textEdit1.Enabled = false;
            this.textEdit1.Location = new System.Drawing.Point(90, 49);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.Size = new System.Drawing.Size(276, 20);
            this.textEdit1.TabIndex = 0;
            // 
            // wcAddress
            // 
            this.wcAddress.Controls.Add(this.wpFinish);
            this.wcAddress.Controls.Add(this.wpAddressType);
            this.wcAddress.Controls.Add(this.wwpAddress);
            this.wcAddress.LookAndFeel.UseWindowsXPTheme = true;
            this.wcAddress.Name = "wcAddress";
            this.wcAddress.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
                this.wwpAddress,
                this.wpAddressType,
                this.wpFinish});
            this.wcAddress.Text = "New Address Wizard";
            this.wcAddress.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wcAddress.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wcAddress_NextClick);
            // 
            // wpAddressType
            // 
            this.wpAddressType.Controls.Add(this.tePostCode);
            this.wpAddressType.Controls.Add(this.labelControl3);
            this.wpAddressType.Controls.Add(this.teTown);
            this.wpAddressType.Controls.Add(this.labelControl2);
            this.wpAddressType.Controls.Add(this.teSuburb);
            this.wpAddressType.Controls.Add(this.labelControl1);
            this.wpAddressType.Controls.Add(this.lcNote);
            this.wpAddressType.Controls.Add(this.gcAddressInfo);
            this.wpAddressType.Controls.Add(this.teLine2);
            this.wpAddressType.Controls.Add(this.lblLine2);
            this.wpAddressType.Controls.Add(this.teLine1);
            this.wpAddressType.Controls.Add(this.lblLine1);
            this.wpAddressType.Name = "wpAddressType";
            this.wpAddressType.Size = new System.Drawing.Size(535, 312);
            this.wpAddressType.Text = "Enter the address details";
            // 
            // tePostCode
            // 
            this.tePostCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "PostalCode", true));
            this.tePostCode.Enabled = false;
            this.tePostCode.Location = new System.Drawing.Point(105, 127);
            this.tePostCode.Name = "tePostCode";
            this.tePostCode.Size = new System.Drawing.Size(65, 20);
            this.tePostCode.TabIndex = 12;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(1, 130);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(57, 13);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Postal Code";
            // 
            // teTown
            // 
            this.teTown.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "City", true));
            this.teTown.Enabled = false;
            this.teTown.Location = new System.Drawing.Point(105, 101);
            this.teTown.Name = "teTown";
            this.teTown.Size = new System.Drawing.Size(427, 20);
            this.teTown.TabIndex = 10;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(1, 104);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(49, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "City/Town";
            // 
            // teSuburb
            // 
            this.teSuburb.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "Suburb", true));
            this.teSuburb.Enabled = false;
            this.teSuburb.Location = new System.Drawing.Point(105, 75);
            this.teSuburb.Name = "teSuburb";
            this.teSuburb.Size = new System.Drawing.Size(427, 20);
            this.teSuburb.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(1, 78);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(34, 13);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "Suburb";
            // 
            // lcNote
            // 
            this.lcNote.AllowHtmlString = true;
            this.lcNote.Location = new System.Drawing.Point(3, 3);
            this.lcNote.Name = "lcNote";
            this.lcNote.Size = new System.Drawing.Size(310, 14);
            this.lcNote.TabIndex = 6;
            this.lcNote.Text = "<b>Note:</b> Please complete address details as per the latest utility bill";
            // 
            // gcAddressInfo
            // 
            this.gcAddressInfo.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.False;
            this.gcAddressInfo.DataSource = this.obsAddressInfo;
            this.gcAddressInfo.Location = new System.Drawing.Point(3, 153);
            this.gcAddressInfo.MainView = this.gvAddressInfo;
            this.gcAddressInfo.Name = "gcAddressInfo";
            this.gcAddressInfo.ShowOnlyPredefinedDetails = true;
            this.gcAddressInfo.Size = new System.Drawing.Size(532, 156);
            this.gcAddressInfo.TabIndex = 5;
            this.gcAddressInfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gvAddressInfo});
            this.gcAddressInfo.Load += new System.EventHandler(this.gcAddressInfo_Load);
            // 
            // obsAddressInfo
            // 
            this.obsAddressInfo.DataSource = typeof(AddressInfo);
            // 
            // gvAddressInfo
            // 
            this.gvAddressInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colBoxCode,
                this.colSuburb,
                this.colTown,
                this.colStreetCode,
                this.colStreetDelivery});
            this.gvAddressInfo.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvAddressInfo.GridControl = this.gcAddressInfo;
            this.gvAddressInfo.Name = "gvAddressInfo";
            this.gvAddressInfo.OptionsBehavior.Editable = false;
            this.gvAddressInfo.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gvAddressInfo.OptionsCustomization.AllowGroup = false;
            this.gvAddressInfo.OptionsNavigation.AutoMoveRowFocus = false;
            this.gvAddressInfo.OptionsSelection.MultiSelect = true;
            this.gvAddressInfo.OptionsView.ShowAutoFilterRow = true;
            this.gvAddressInfo.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvAddressInfo.OptionsView.ShowGroupPanel = false;
            this.gvAddressInfo.OptionsView.ShowIndicator = false;
            this.gvAddressInfo.OptionsView.ShowVertLines = false;
            this.gvAddressInfo.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSuburb, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvAddressInfo.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvAddressInfo_SelectionChanged);
            // 
            // colBoxCode
            // 
            this.colBoxCode.Caption = "BoxCode";
            this.colBoxCode.FieldName = "BoxCode";
            this.colBoxCode.Name = "colBoxCode";
            // 
            // colSuburb
            // 
            this.colSuburb.Caption = "Suburb";
            this.colSuburb.FieldName = "Suburb";
            this.colSuburb.Name = "colSuburb";
            this.colSuburb.Visible = true;
            this.colSuburb.VisibleIndex = 0;
            // 
            // colTown
            // 
            this.colTown.Caption = "City";
            this.colTown.FieldName = "City";
            this.colTown.Name = "colTown";
            this.colTown.Visible = true;
            this.colTown.VisibleIndex = 1;
            // 
            // colStreetCode
            // 
            this.colStreetCode.Caption = "Code";
            this.colStreetCode.FieldName = "StreetCode";
            this.colStreetCode.Name = "colStreetCode";
            this.colStreetCode.Visible = true;
            this.colStreetCode.VisibleIndex = 2;
            // 
            // colStreetDelivery
            // 
            this.colStreetDelivery.Caption = "StreetDelivery";
            this.colStreetDelivery.FieldName = "StreetDelivery";
            this.colStreetDelivery.Name = "colStreetDelivery";
            // 
            // teLine2
            // 
            this.teLine2.Location = new System.Drawing.Point(105, 49);
            this.teLine2.Name = "teLine2";
            this.teLine2.Size = new System.Drawing.Size(427, 20);
            this.teLine2.TabIndex = 4;
            this.teLine2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teLine2_KeyPress);
            // 
            // lblLine2
            // 
            this.lblLine2.Location = new System.Drawing.Point(1, 52);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(67, 13);
            this.lblLine2.TabIndex = 3;
            this.lblLine2.Text = "Address line 2";
            // 
            // teLine1
            // 
            this.teLine1.Location = new System.Drawing.Point(105, 23);
            this.teLine1.Name = "teLine1";
            this.teLine1.Size = new System.Drawing.Size(427, 20);
            this.teLine1.TabIndex = 2;
            this.teLine1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teLine1_KeyPress);
            // 
            // lblLine1
            // 
            this.lblLine1.Location = new System.Drawing.Point(1, 26);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(67, 13);
            this.lblLine1.TabIndex = 1;
            this.lblLine1.Text = "Address line 1";
            // 
            // wwpAddress
            // 
            this.wwpAddress.Controls.Add(this.rgType);
            this.wwpAddress.Name = "wwpAddress";
            this.wwpAddress.Size = new System.Drawing.Size(535, 312);
            this.wwpAddress.Text = "Choose the address type";
            // 
            // rgType
            // 
            this.rgType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAddress, "SubType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rgType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgType.Location = new System.Drawing.Point(0, 0);
            this.rgType.Name = "rgType";
            this.rgType.Size = new System.Drawing.Size(535, 312);
            this.rgType.TabIndex = 1;
            this.rgType.EditValueChanged += new System.EventHandler(this.rgType_EditValueChanged);
            // 
            // pspAddress
            // 
            this.pspAddress.ContainerControl = this;
            this.pspAddress.DataSource = this.obsAddress;
            // 
            // AddressWizardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 474);
            this.Controls.Add(this.wcAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressWizardView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.wpFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcAddress)).EndInit();
            this.wcAddress.ResumeLayout(false);
            this.wpAddressType.ResumeLayout(false);
            this.wpAddressType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tePostCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSuburb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAddressInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAddressInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAddressInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLine1.Properties)).EndInit();
            this.wwpAddress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspAddress)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
