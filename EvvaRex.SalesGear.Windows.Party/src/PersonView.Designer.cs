using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
    public partial class PersonView : PartyView, IPersonView
    {
        #region InitializeComponent

        /// <summary>
        /// Designer-generated layout: BeginInit/SuspendLayout calls must stay paired with the
        /// EndInit/ResumeLayout calls at the end, or bindings and layout apply half-configured.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonView));
            this.lcPerson = new DevExpress.XtraLayout.LayoutControl();
            this.lblOccNote = new DevExpress.XtraEditors.LabelControl();
            this.edtTaxDirectiveNumber = new DevExpress.XtraEditors.TextEdit();
            this.cbeCountryOfIssue = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblIRPNote = new DevExpress.XtraEditors.LabelControl();
            this.rgCalculateAlternateIRP = new DevExpress.XtraEditors.RadioGroup();
            this.obsAlternateIRPDetails = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.teAlternateNetAssets = new DevExpress.XtraEditors.TextEdit();
            this.teAlternateIRPMonthlySalary = new DevExpress.XtraEditors.TextEdit();
            this.cbeAlternateIRPRelationship = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.siDailyTasks = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.gcDailyActivities = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsAnswers = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvDailyActivities = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iseSplit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.icbSplit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.teNameOfEmployer = new DevExpress.XtraEditors.TextEdit();
            this.teIncomeTaxNo = new DevExpress.XtraEditors.TextEdit();
            this.cbeTaxOffice = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teTaxDeduction = new DevExpress.XtraEditors.TextEdit();
            this.lblAlternateIRPNote = new System.Windows.Forms.Label();
            this.teMarginalTaxRate = new DevExpress.XtraEditors.TextEdit();
            this.rgOMStaff = new DevExpress.XtraEditors.RadioGroup();
            this.rgSmoker = new DevExpress.XtraEditors.RadioGroup();
            this.cbeEducation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeHomeLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teOMStaffCode = new DevExpress.XtraEditors.TextEdit();
            this.spNetAssets = new DevExpress.XtraEditors.TextEdit();
            this.cbeNationality = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teNickName = new DevExpress.XtraEditors.TextEdit();
            this.tePrevSurname = new DevExpress.XtraEditors.TextEdit();
            this.deMarriageDate = new DevExpress.XtraEditors.DateEdit();
            this.rgGender = new DevExpress.XtraEditors.RadioGroup();
            this.cbeRace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeMaritalStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.deExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.deDateOfIssue = new DevExpress.XtraEditors.DateEdit();
            this.tePlaceOfIssue = new DevExpress.XtraEditors.TextEdit();
            this.tePassportNumber = new DevExpress.XtraEditors.TextEdit();
            this.cbeIDType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeSuffix = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teInitials = new DevExpress.XtraEditors.TextEdit();
            this.cbeLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teFirstNames = new DevExpress.XtraEditors.TextEdit();
            this.teSurname = new DevExpress.XtraEditors.TextEdit();
            this.teIDNumber = new DevExpress.XtraEditors.TextEdit();
            this.leOccupation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teMontlySalary = new DevExpress.XtraEditors.TextEdit();
            this.cbeOccClass = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeTitle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.deDOB = new DevExpress.XtraEditors.DateEdit();
            this.cbeAlternateIRPDOB = new DevExpress.XtraEditors.DateEdit();
            this.cbeAlternateIRPEducation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tcgPerson = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcgTaxOccDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcOMStaffCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOMStaff = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTaxDeduction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIncomeTaxNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNameOfEmployer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTaxOffice = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTaxDirectiveNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciGender = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSmoker = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOccupation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOccClass = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMontlySalary = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNetAssets = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEducation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMarginalTax = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDailyActivities = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIRPNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciOccNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciIRPRelationship = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIRPDateOfBirth = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIRPEducation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIRPMonthlySalary = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIRPNetAssets = new DevExpress.XtraLayout.LayoutControlItem();
            this.esiSideIRPTab = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgPersonalDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcIDType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMaritalStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIDNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMarriageDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrevSurname = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNationality = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgPassportDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcPlaceOfIssue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDateOfIssue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDateExpire = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCountyOfIssue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRace = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSuffix = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciHomeLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNickName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcPassportNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgContactDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgBusinessDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgBusinessOverheads = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSurname = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFirstNames = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDOB = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciInitials = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsDailyActivities = new ObjectBindingSource(this.components);
            this.gcSmokerStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolMaritalStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.eepAlternateIRPDetails = new PropertyStateProvider(this.components);
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsSARSCountries = new ObjectBindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPerson)).BeginInit();
            this.lcPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxDirectiveNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCountryOfIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCalculateAlternateIRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAlternateIRPDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAlternateNetAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAlternateIRPMonthlySalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPRelationship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siDailyTasks.Properties)).BeginInit();
            this.siDailyTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcDailyActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAnswers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDailyActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iseSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNameOfEmployer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIncomeTaxNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTaxOffice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTaxDeduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMarginalTaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgOMStaff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSmoker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeEducation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeHomeLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOMStaffCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spNetAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeNationality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNickName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePrevSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deMarriageDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deMarriageDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeRace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMaritalStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExpiryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDateOfIssue.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDateOfIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePlaceOfIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePassportNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeIDType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInitials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIDNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leOccupation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMontlySalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeOccClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPDOB.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPDOB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPEducation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcgPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTaxOccDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOMStaffCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOMStaff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxDeduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncomeTaxNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNameOfEmployer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxOffice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxDirectiveNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSmoker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOccupation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOccClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMontlySalary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNetAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEducation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMarginalTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDailyActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOccNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPRelationship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPDateOfBirth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPEducation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPMonthlySalary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPNetAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiSideIRPTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPersonalDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIDType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMaritalStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIDNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMarriageDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrevSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNationality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPassportDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPlaceOfIssue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDateOfIssue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDateExpire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountyOfIssue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciHomeLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNickName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPassportNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgContactDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessOverheads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFirstNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDOB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsDailyActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAlternateIRPDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsSARSCountries)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Person);
            // 
            // lcPerson
            // 
            this.lcPerson.AllowCustomizationMenu = false;
            this.lcPerson.Controls.Add(this.lblOccNote);
            this.lcPerson.Controls.Add(this.edtTaxDirectiveNumber);
            this.lcPerson.Controls.Add(this.cbeCountryOfIssue);
            this.lcPerson.Controls.Add(this.lblIRPNote);
            this.lcPerson.Controls.Add(this.rgCalculateAlternateIRP);
            this.lcPerson.Controls.Add(this.teAlternateNetAssets);
            this.lcPerson.Controls.Add(this.teAlternateIRPMonthlySalary);
            this.lcPerson.Controls.Add(this.cbeAlternateIRPRelationship);
            this.lcPerson.Controls.Add(this.labelControl1);
            this.lcPerson.Controls.Add(this.siDailyTasks);
            this.lcPerson.Controls.Add(this.teNameOfEmployer);
            this.lcPerson.Controls.Add(this.teIncomeTaxNo);
            this.lcPerson.Controls.Add(this.cbeTaxOffice);
            this.lcPerson.Controls.Add(this.teTaxDeduction);
            this.lcPerson.Controls.Add(this.lblAlternateIRPNote);
            this.lcPerson.Controls.Add(this.teMarginalTaxRate);
            this.lcPerson.Controls.Add(this.rgOMStaff);
            this.lcPerson.Controls.Add(this.rgSmoker);
            this.lcPerson.Controls.Add(this.cbeEducation);
            this.lcPerson.Controls.Add(this.cbeHomeLanguage);
            this.lcPerson.Controls.Add(this.teOMStaffCode);
            this.lcPerson.Controls.Add(this.spNetAssets);
            this.lcPerson.Controls.Add(this.cbeNationality);
            this.lcPerson.Controls.Add(this.teNickName);
            this.lcPerson.Controls.Add(this.tePrevSurname);
            this.lcPerson.Controls.Add(this.deMarriageDate);
            this.lcPerson.Controls.Add(this.rgGender);
            this.lcPerson.Controls.Add(this.cbeRace);
            this.lcPerson.Controls.Add(this.cbeMaritalStatus);
            this.lcPerson.Controls.Add(this.deExpiryDate);
            this.lcPerson.Controls.Add(this.deDateOfIssue);
            this.lcPerson.Controls.Add(this.tePlaceOfIssue);
            this.lcPerson.Controls.Add(this.tePassportNumber);
            this.lcPerson.Controls.Add(this.cbeIDType);
            this.lcPerson.Controls.Add(this.cbeSuffix);
            this.lcPerson.Controls.Add(this.teInitials);
            this.lcPerson.Controls.Add(this.cbeLanguage);
            this.lcPerson.Controls.Add(this.teFirstNames);
            this.lcPerson.Controls.Add(this.teSurname);
            this.lcPerson.Controls.Add(this.teIDNumber);
            this.lcPerson.Controls.Add(this.leOccupation);
            this.lcPerson.Controls.Add(this.teMontlySalary);
            this.lcPerson.Controls.Add(this.cbeOccClass);
            this.lcPerson.Controls.Add(this.cbeTitle);
            this.lcPerson.Controls.Add(this.deDOB);
            this.lcPerson.Controls.Add(this.cbeAlternateIRPDOB);
            this.lcPerson.Controls.Add(this.cbeAlternateIRPEducation);
            this.lcPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcPerson.Location = new System.Drawing.Point(0, 0);
            this.lcPerson.Name = "lcPerson";
            this.lcPerson.OptionsView.UseSkinIndents = false;
            this.lcPerson.Root = this.lcgRoot;
            this.lcPerson.Size = new System.Drawing.Size(880, 521);
            this.lcPerson.TabIndex = 2;
            this.lcPerson.Text = "Person";
            // 
            // lblOccNote
            // 
            this.lblOccNote.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOccNote.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblOccNote.Appearance.Options.UseFont = true;
            this.lblOccNote.Appearance.Options.UseForeColor = true;
            this.lblOccNote.Appearance.Options.UseTextOptions = true;
            this.lblOccNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblOccNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOccNote.Location = new System.Drawing.Point(8, 420);
            this.lblOccNote.Name = "lblOccNote";
            this.lblOccNote.Size = new System.Drawing.Size(861, 70);
            this.lblOccNote.StyleController = this.lcPerson;
            this.lblOccNote.TabIndex = 55;
            this.lblOccNote.Text = "* Note:  We would recommend that an income in the alternative IRP screen be filled" +
                " in.  This income amount may be used to calculate the maximum cover limit that i" +
                "s eligible for the client.";
            // 
            // edtTaxDirectiveNumber
            // 
            this.edtTaxDirectiveNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "TaxDirectiveNumber", true));
            this.edtTaxDirectiveNumber.Location = new System.Drawing.Point(148, 154);
            this.edtTaxDirectiveNumber.Name = "edtTaxDirectiveNumber";
            this.edtTaxDirectiveNumber.Size = new System.Drawing.Size(130, 20);
            this.edtTaxDirectiveNumber.StyleController = this.lcPerson;
            this.edtTaxDirectiveNumber.TabIndex = 57;
            // 
            // cbeCountryOfIssue
            // 
            this.cbeCountryOfIssue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "CountryOfIssue", true));
            this.cbeCountryOfIssue.Location = new System.Drawing.Point(360, 239);
            this.cbeCountryOfIssue.Name = "cbeCountryOfIssue";
            this.cbeCountryOfIssue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeCountryOfIssue.Size = new System.Drawing.Size(59, 20);
            this.cbeCountryOfIssue.StyleController = this.lcPerson;
            this.cbeCountryOfIssue.TabIndex = 56;
            // 
            // lblIRPNote
            // 
            this.lblIRPNote.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblIRPNote.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblIRPNote.Appearance.Options.UseFont = true;
            this.lblIRPNote.Appearance.Options.UseForeColor = true;
            this.lblIRPNote.Appearance.Options.UseTextOptions = true;
            this.lblIRPNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblIRPNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblIRPNote.Location = new System.Drawing.Point(8, 360);
            this.lblIRPNote.Name = "lblIRPNote";
            this.lblIRPNote.Size = new System.Drawing.Size(851, 50);
            this.lblIRPNote.StyleController = this.lcPerson;
            this.lblIRPNote.TabIndex = 54;
            this.lblIRPNote.Text = resources.GetString("lblIRPNote.Text");
            // 
            // rgCalculateAlternateIRP
            // 
            this.rgCalculateAlternateIRP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAlternateIRPDetails, "CalculateAlternateIRPRating", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rgCalculateAlternateIRP.Location = new System.Drawing.Point(148, 92);
            this.rgCalculateAlternateIRP.Name = "rgCalculateAlternateIRP";
            this.rgCalculateAlternateIRP.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgCalculateAlternateIRP.Properties.Appearance.Options.UseBackColor = true;
            this.rgCalculateAlternateIRP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgCalculateAlternateIRP.Properties.Columns = 2;
            this.rgCalculateAlternateIRP.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.rgCalculateAlternateIRP.Size = new System.Drawing.Size(122, 109);
            this.rgCalculateAlternateIRP.StyleController = this.lcPerson;
            this.rgCalculateAlternateIRP.TabIndex = 46;
            // 
            // obsAlternateIRPDetails
            // 
            this.obsAlternateIRPDetails.DataMember = "AlternateIRPDetails";
            this.obsAlternateIRPDetails.DataSource = this.obsView;
            // 
            // teAlternateNetAssets
            // 
            this.teAlternateNetAssets.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAlternateIRPDetails, "NetAssets", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.teAlternateNetAssets.Location = new System.Drawing.Point(148, 331);
            this.teAlternateNetAssets.Name = "teAlternateNetAssets";
            this.teAlternateNetAssets.Properties.Mask.EditMask = "c";
            this.teAlternateNetAssets.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teAlternateNetAssets.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teAlternateNetAssets.Size = new System.Drawing.Size(122, 20);
            this.teAlternateNetAssets.StyleController = this.lcPerson;
            this.teAlternateNetAssets.TabIndex = 51;
            // 
            // teAlternateIRPMonthlySalary
            // 
            this.teAlternateIRPMonthlySalary.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAlternateIRPDetails, "MonthlyIncome", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.teAlternateIRPMonthlySalary.Location = new System.Drawing.Point(148, 301);
            this.teAlternateIRPMonthlySalary.Name = "teAlternateIRPMonthlySalary";
            this.teAlternateIRPMonthlySalary.Properties.Mask.EditMask = "c";
            this.teAlternateIRPMonthlySalary.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teAlternateIRPMonthlySalary.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teAlternateIRPMonthlySalary.Size = new System.Drawing.Size(122, 20);
            this.teAlternateIRPMonthlySalary.StyleController = this.lcPerson;
            this.teAlternateIRPMonthlySalary.TabIndex = 50;
            // 
            // cbeAlternateIRPRelationship
            // 
            this.cbeAlternateIRPRelationship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAlternateIRPDetails, "Relationship", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeAlternateIRPRelationship.Location = new System.Drawing.Point(148, 211);
            this.cbeAlternateIRPRelationship.Name = "cbeAlternateIRPRelationship";
            this.cbeAlternateIRPRelationship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeAlternateIRPRelationship.Properties.ImmediatePopup = true;
            this.cbeAlternateIRPRelationship.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeAlternateIRPRelationship.Size = new System.Drawing.Size(122, 20);
            this.cbeAlternateIRPRelationship.StyleController = this.lcPerson;
            this.cbeAlternateIRPRelationship.TabIndex = 47;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(990, 302);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 13);
            this.labelControl1.StyleController = this.lcPerson;
            this.labelControl1.TabIndex = 45;
            this.labelControl1.Text = "labelControl1";
            this.labelControl1.Visible = false;
            // 
            // siDailyTasks
            // 
            this.siDailyTasks.Controls.Add(this.gcDailyActivities);
            this.siDailyTasks.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "DailyActivities", true));
            this.siDailyTasks.EditValue = "siDailyActivities";
            this.siDailyTasks.Location = new System.Drawing.Point(8, 234);
            this.siDailyTasks.Name = "siDailyTasks";
            this.siDailyTasks.Properties.ReadOnly = false;
            this.siDailyTasks.Size = new System.Drawing.Size(861, 116);
            this.siDailyTasks.StyleController = this.lcPerson;
            this.siDailyTasks.TabIndex = 9;
            this.siDailyTasks.TabStop = false;
            // 
            // gcDailyActivities
            // 
            this.gcDailyActivities.DataSource = this.obsAnswers;
            this.gcDailyActivities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDailyActivities.Location = new System.Drawing.Point(0, 0);
            this.gcDailyActivities.MainView = this.gvDailyActivities;
            this.gcDailyActivities.Name = "gcDailyActivities";
            this.gcDailyActivities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.icbSplit,
            this.iseSplit});
            this.gcDailyActivities.Size = new System.Drawing.Size(861, 116);
            this.gcDailyActivities.TabIndex = 9;
            this.gcDailyActivities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDailyActivities});
            this.gcDailyActivities.Leave += new System.EventHandler(this.gcDailyActivities_Leave);
            this.gcDailyActivities.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gcDailyActivities_ProcessGridKey);
            // 
            // obsAnswers
            // 
            this.obsAnswers.DataMember = "Answers";
            this.obsAnswers.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.DailyActivites);
            // 
            // gvDailyActivities
            // 
            this.gvDailyActivities.Appearance.GroupFooter.Options.UseTextOptions = true;
            this.gvDailyActivities.Appearance.GroupFooter.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gvDailyActivities.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.gcSplit});
            this.gvDailyActivities.GridControl = this.gcDailyActivities;
            this.gvDailyActivities.Name = "gvDailyActivities";
            this.gvDailyActivities.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvDailyActivities.OptionsCustomization.AllowFilter = false;
            this.gvDailyActivities.OptionsCustomization.AllowGroup = false;
            this.gvDailyActivities.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvDailyActivities.OptionsCustomization.AllowSort = false;
            this.gvDailyActivities.OptionsMenu.EnableColumnMenu = false;
            this.gvDailyActivities.OptionsMenu.EnableFooterMenu = false;
            this.gvDailyActivities.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvDailyActivities.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvDailyActivities.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvDailyActivities.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvDailyActivities.OptionsView.ShowFooter = true;
            this.gvDailyActivities.OptionsView.ShowGroupPanel = false;
            this.gvDailyActivities.OptionsView.ShowIndicator = false;
            this.gvDailyActivities.OptionsView.ShowVertLines = false;
            this.gvDailyActivities.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Question";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowFocus = false;
            this.colDescription.OptionsColumn.TabStop = false;
            this.colDescription.SummaryItem.DisplayFormat = "Total  ";
            this.colDescription.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 0;
            this.colDescription.Width = 350;
            // 
            // gcSplit
            // 
            this.gcSplit.AppearanceCell.Options.UseTextOptions = true;
            this.gcSplit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSplit.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSplit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSplit.Caption = "% Time";
            this.gcSplit.ColumnEdit = this.iseSplit;
            this.gcSplit.FieldName = "Selected";
            this.gcSplit.MaxWidth = 100;
            this.gcSplit.MinWidth = 80;
            this.gcSplit.Name = "gcSplit";
            this.gcSplit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcSplit.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gcSplit.SummaryItem.DisplayFormat = "{0:f0}%";
            this.gcSplit.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.gcSplit.Visible = true;
            this.gcSplit.VisibleIndex = 1;
            this.gcSplit.Width = 80;
            // 
            // iseSplit
            // 
            this.iseSplit.AutoHeight = false;
            this.iseSplit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.iseSplit.DisplayFormat.FormatString = "##0";
            this.iseSplit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.iseSplit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.iseSplit.HideSelection = false;
            this.iseSplit.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.iseSplit.IsFloatValue = false;
            this.iseSplit.Mask.EditMask = "[0-1]?[0-9]{1}?[0]{1}";
            this.iseSplit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.iseSplit.Mask.ShowPlaceHolders = false;
            this.iseSplit.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.iseSplit.Name = "iseSplit";
            // 
            // icbSplit
            // 
            this.icbSplit.AutoHeight = false;
            this.icbSplit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbSplit.Name = "icbSplit";
            // 
            // teNameOfEmployer
            // 
            this.teNameOfEmployer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "NameOfEmployer", true));
            this.teNameOfEmployer.Location = new System.Drawing.Point(708, 92);
            this.teNameOfEmployer.Name = "teNameOfEmployer";
            this.teNameOfEmployer.Size = new System.Drawing.Size(130, 20);
            this.teNameOfEmployer.StyleController = this.lcPerson;
            this.teNameOfEmployer.TabIndex = 44;
            // 
            // teIncomeTaxNo
            // 
            this.teIncomeTaxNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "IncomeTaxNumber", true));
            this.teIncomeTaxNo.Location = new System.Drawing.Point(428, 123);
            this.teIncomeTaxNo.Name = "teIncomeTaxNo";
            this.teIncomeTaxNo.Size = new System.Drawing.Size(130, 20);
            this.teIncomeTaxNo.StyleController = this.lcPerson;
            this.teIncomeTaxNo.TabIndex = 42;
            // 
            // cbeTaxOffice
            // 
            this.cbeTaxOffice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "TaxOffice", true));
            this.cbeTaxOffice.Location = new System.Drawing.Point(708, 123);
            this.cbeTaxOffice.Name = "cbeTaxOffice";
            this.cbeTaxOffice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeTaxOffice.Size = new System.Drawing.Size(130, 20);
            this.cbeTaxOffice.StyleController = this.lcPerson;
            this.cbeTaxOffice.TabIndex = 41;
            // 
            // teTaxDeduction
            // 
            this.teTaxDeduction.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "TaxDeduction", true));
            this.teTaxDeduction.Location = new System.Drawing.Point(148, 123);
            this.teTaxDeduction.Name = "teTaxDeduction";
            this.teTaxDeduction.Properties.Mask.EditMask = "P2";
            this.teTaxDeduction.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teTaxDeduction.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teTaxDeduction.Size = new System.Drawing.Size(130, 20);
            this.teTaxDeduction.StyleController = this.lcPerson;
            this.teTaxDeduction.TabIndex = 40;
            // 
            // lblAlternateIRPNote
            // 
            this.lblAlternateIRPNote.Location = new System.Drawing.Point(8, 361);
            this.lblAlternateIRPNote.Name = "lblAlternateIRPNote";
            this.lblAlternateIRPNote.Size = new System.Drawing.Size(843, 149);
            this.lblAlternateIRPNote.TabIndex = 53;
            this.lblAlternateIRPNote.Text = resources.GetString("lblAlternateIRPNote.Text");
            // 
            // teMarginalTaxRate
            // 
            this.teMarginalTaxRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsTax, "MarignalTaxRate", true));
            this.teMarginalTaxRate.Location = new System.Drawing.Point(708, 154);
            this.teMarginalTaxRate.Name = "teMarginalTaxRate";
            this.teMarginalTaxRate.Properties.Mask.EditMask = "P2";
            this.teMarginalTaxRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teMarginalTaxRate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teMarginalTaxRate.Size = new System.Drawing.Size(161, 20);
            this.teMarginalTaxRate.StyleController = this.lcPerson;
            this.teMarginalTaxRate.TabIndex = 39;
            // 
            // rgOMStaff
            // 
            this.rgOMStaff.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "EvvaRexStaff", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rgOMStaff.Location = new System.Drawing.Point(148, 92);
            this.rgOMStaff.Name = "rgOMStaff";
            this.rgOMStaff.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgOMStaff.Properties.Appearance.Options.UseBackColor = true;
            this.rgOMStaff.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgOMStaff.Properties.Columns = 2;
            this.rgOMStaff.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.rgOMStaff.Size = new System.Drawing.Size(130, 21);
            this.rgOMStaff.StyleController = this.lcPerson;
            this.rgOMStaff.TabIndex = 33;
            // 
            // rgSmoker
            // 
            this.rgSmoker.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Smoker", true));
            this.rgSmoker.Location = new System.Drawing.Point(353, 92);
            this.rgSmoker.MaximumSize = new System.Drawing.Size(130, 0);
            this.rgSmoker.Name = "rgSmoker";
            this.rgSmoker.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgSmoker.Properties.Appearance.Options.UseBackColor = true;
            this.rgSmoker.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgSmoker.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.rgSmoker.Size = new System.Drawing.Size(130, 21);
            this.rgSmoker.StyleController = this.lcPerson;
            this.rgSmoker.TabIndex = 31;
            // 
            // cbeEducation
            // 
            this.cbeEducation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Education", true));
            this.cbeEducation.Location = new System.Drawing.Point(708, 92);
            this.cbeEducation.Name = "cbeEducation";
            this.cbeEducation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeEducation.Size = new System.Drawing.Size(161, 20);
            this.cbeEducation.StyleController = this.lcPerson;
            this.cbeEducation.TabIndex = 30;
            // 
            // cbeHomeLanguage
            // 
            this.cbeHomeLanguage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "HomeLanguage", true));
            this.cbeHomeLanguage.Location = new System.Drawing.Point(148, 123);
            this.cbeHomeLanguage.Name = "cbeHomeLanguage";
            this.cbeHomeLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeHomeLanguage.Size = new System.Drawing.Size(130, 20);
            this.cbeHomeLanguage.StyleController = this.lcPerson;
            this.cbeHomeLanguage.TabIndex = 29;
            // 
            // teOMStaffCode
            // 
            this.teOMStaffCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "StaffCode", true));
            this.teOMStaffCode.Location = new System.Drawing.Point(428, 92);
            this.teOMStaffCode.Name = "teOMStaffCode";
            this.teOMStaffCode.Size = new System.Drawing.Size(130, 20);
            this.teOMStaffCode.StyleController = this.lcPerson;
            this.teOMStaffCode.TabIndex = 28;
            // 
            // spNetAssets
            // 
            this.spNetAssets.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "NetAssets", true));
            this.spNetAssets.Location = new System.Drawing.Point(428, 154);
            this.spNetAssets.Name = "spNetAssets";
            this.spNetAssets.Properties.Mask.EditMask = "c";
            this.spNetAssets.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spNetAssets.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spNetAssets.Size = new System.Drawing.Size(130, 20);
            this.spNetAssets.StyleController = this.lcPerson;
            this.spNetAssets.TabIndex = 3;
            // 
            // cbeNationality
            // 
            this.cbeNationality.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Nationality", true));
            this.cbeNationality.Location = new System.Drawing.Point(148, 273);
            this.cbeNationality.Name = "cbeNationality";
            this.cbeNationality.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeNationality.Size = new System.Drawing.Size(721, 20);
            this.cbeNationality.StyleController = this.lcPerson;
            this.cbeNationality.TabIndex = 20;
            // 
            // teNickName
            // 
            this.teNickName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "NickName", true));
            this.teNickName.Location = new System.Drawing.Point(428, 92);
            this.teNickName.Name = "teNickName";
            this.teNickName.Size = new System.Drawing.Size(130, 20);
            this.teNickName.StyleController = this.lcPerson;
            this.teNickName.TabIndex = 5;
            // 
            // tePrevSurname
            // 
            this.tePrevSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "PreviousSurname", true));
            this.tePrevSurname.Location = new System.Drawing.Point(708, 154);
            this.tePrevSurname.Name = "tePrevSurname";
            this.tePrevSurname.Size = new System.Drawing.Size(161, 20);
            this.tePrevSurname.StyleController = this.lcPerson;
            this.tePrevSurname.TabIndex = 13;
            // 
            // deMarriageDate
            // 
            this.deMarriageDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "MarriageDate", true));
            this.deMarriageDate.EditValue = null;
            this.deMarriageDate.Location = new System.Drawing.Point(428, 154);
            this.deMarriageDate.Name = "deMarriageDate";
            this.deMarriageDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deMarriageDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.deMarriageDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deMarriageDate.Size = new System.Drawing.Size(130, 20);
            this.deMarriageDate.StyleController = this.lcPerson;
            this.deMarriageDate.TabIndex = 12;
            // 
            // rgGender
            // 
            this.rgGender.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Gender", true));
            this.rgGender.Location = new System.Drawing.Point(158, 92);
            this.rgGender.Name = "rgGender";
            this.rgGender.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgGender.Properties.Appearance.Options.UseBackColor = true;
            this.rgGender.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgGender.Properties.Columns = 2;
            this.rgGender.Size = new System.Drawing.Size(120, 21);
            this.rgGender.StyleController = this.lcPerson;
            this.rgGender.TabIndex = 6;
            // 
            // cbeRace
            // 
            this.cbeRace.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Race", true));
            this.cbeRace.Location = new System.Drawing.Point(428, 123);
            this.cbeRace.Name = "cbeRace";
            this.cbeRace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeRace.Size = new System.Drawing.Size(441, 20);
            this.cbeRace.StyleController = this.lcPerson;
            this.cbeRace.TabIndex = 10;
            // 
            // cbeMaritalStatus
            // 
            this.cbeMaritalStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "MaritalStatus", true));
            this.cbeMaritalStatus.EditValue = "";
            this.cbeMaritalStatus.Location = new System.Drawing.Point(148, 154);
            this.cbeMaritalStatus.Name = "cbeMaritalStatus";
            this.cbeMaritalStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeMaritalStatus.Size = new System.Drawing.Size(130, 20);
            this.cbeMaritalStatus.StyleController = this.lcPerson;
            this.cbeMaritalStatus.TabIndex = 11;
            // 
            // deExpiryDate
            // 
            this.deExpiryDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ExpiryDate", true));
            this.deExpiryDate.EditValue = null;
            this.deExpiryDate.Location = new System.Drawing.Point(778, 239);
            this.deExpiryDate.Name = "deExpiryDate";
            this.deExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deExpiryDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.deExpiryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deExpiryDate.Size = new System.Drawing.Size(88, 20);
            this.deExpiryDate.StyleController = this.lcPerson;
            this.deExpiryDate.TabIndex = 19;
            // 
            // deDateOfIssue
            // 
            this.deDateOfIssue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "DateOfIssue", true));
            this.deDateOfIssue.EditValue = null;
            this.deDateOfIssue.Location = new System.Drawing.Point(569, 239);
            this.deDateOfIssue.Name = "deDateOfIssue";
            this.deDateOfIssue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDateOfIssue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.deDateOfIssue.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDateOfIssue.Size = new System.Drawing.Size(59, 20);
            this.deDateOfIssue.StyleController = this.lcPerson;
            this.deDateOfIssue.TabIndex = 18;
            // 
            // tePlaceOfIssue
            // 
            this.tePlaceOfIssue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "PlaceOfIssue", true));
            this.tePlaceOfIssue.Location = new System.Drawing.Point(151, 239);
            this.tePlaceOfIssue.Name = "tePlaceOfIssue";
            this.tePlaceOfIssue.Size = new System.Drawing.Size(59, 20);
            this.tePlaceOfIssue.StyleController = this.lcPerson;
            this.tePlaceOfIssue.TabIndex = 17;
            // 
            // tePassportNumber
            // 
            this.tePassportNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "PassportNumber", true));
            this.tePassportNumber.Location = new System.Drawing.Point(708, 185);
            this.tePassportNumber.Name = "tePassportNumber";
            this.tePassportNumber.Properties.Mask.EditMask = "[a-zA-Z0-9]*";
            this.tePassportNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tePassportNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tePassportNumber.Size = new System.Drawing.Size(161, 20);
            this.tePassportNumber.StyleController = this.lcPerson;
            this.tePassportNumber.TabIndex = 16;
            // 
            // cbeIDType
            // 
            this.cbeIDType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "IDType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeIDType.EditValue = "";
            this.cbeIDType.Location = new System.Drawing.Point(148, 185);
            this.cbeIDType.Name = "cbeIDType";
            this.cbeIDType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeIDType.Size = new System.Drawing.Size(130, 20);
            this.cbeIDType.StyleController = this.lcPerson;
            this.cbeIDType.TabIndex = 14;
            // 
            // cbeSuffix
            // 
            this.cbeSuffix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Suffix", true));
            this.cbeSuffix.EditValue = "";
            this.cbeSuffix.Location = new System.Drawing.Point(148, 92);
            this.cbeSuffix.Name = "cbeSuffix";
            this.cbeSuffix.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbeSuffix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeSuffix.Size = new System.Drawing.Size(130, 20);
            this.cbeSuffix.StyleController = this.lcPerson;
            this.cbeSuffix.TabIndex = 9;
            // 
            // teInitials
            // 
            this.teInitials.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "Initials", true));
            this.teInitials.Enabled = false;
            this.teInitials.Location = new System.Drawing.Point(425, 36);
            this.teInitials.Name = "teInitials";
            this.teInitials.Size = new System.Drawing.Size(130, 20);
            this.teInitials.StyleController = this.lcPerson;
            this.teInitials.TabIndex = 2;
            // 
            // cbeLanguage
            // 
            this.cbeLanguage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Language", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeLanguage.EditValue = "";
            this.cbeLanguage.Location = new System.Drawing.Point(148, 185);
            this.cbeLanguage.Name = "cbeLanguage";
            this.cbeLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeLanguage.Size = new System.Drawing.Size(721, 20);
            this.cbeLanguage.StyleController = this.lcPerson;
            this.cbeLanguage.TabIndex = 8;
            // 
            // teFirstNames
            // 
            this.teFirstNames.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "FirstNames", true));
            this.teFirstNames.Location = new System.Drawing.Point(705, 5);
            this.teFirstNames.Name = "teFirstNames";
            this.teFirstNames.Size = new System.Drawing.Size(130, 20);
            this.teFirstNames.StyleController = this.lcPerson;
            this.teFirstNames.TabIndex = 1;
            // 
            // teSurname
            // 
            this.teSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Surname", true));
            this.teSurname.Location = new System.Drawing.Point(425, 5);
            this.teSurname.Name = "teSurname";
            this.teSurname.Size = new System.Drawing.Size(130, 20);
            this.teSurname.StyleController = this.lcPerson;
            this.teSurname.TabIndex = 0;
            // 
            // teIDNumber
            // 
            this.teIDNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "IDNumber", true));
            this.teIDNumber.Location = new System.Drawing.Point(428, 185);
            this.teIDNumber.Name = "teIDNumber";
            this.teIDNumber.Size = new System.Drawing.Size(130, 20);
            this.teIDNumber.StyleController = this.lcPerson;
            this.teIDNumber.TabIndex = 15;
            // 
            // leOccupation
            // 
            this.leOccupation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Occupation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.leOccupation.Location = new System.Drawing.Point(148, 123);
            this.leOccupation.Name = "leOccupation";
            this.leOccupation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leOccupation.Properties.ImmediatePopup = true;
            this.leOccupation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.leOccupation.Size = new System.Drawing.Size(410, 20);
            this.leOccupation.StyleController = this.lcPerson;
            this.leOccupation.TabIndex = 0;
            this.leOccupation.SelectedIndexChanged += new System.EventHandler(this.leOccupation_SelectedIndexChanged);
            // 
            // teMontlySalary
            // 
            this.teMontlySalary.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "MonthlyIncome", true));
            this.teMontlySalary.Location = new System.Drawing.Point(148, 154);
            this.teMontlySalary.Name = "teMontlySalary";
            this.teMontlySalary.Properties.Mask.EditMask = "c";
            this.teMontlySalary.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teMontlySalary.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teMontlySalary.Size = new System.Drawing.Size(130, 20);
            this.teMontlySalary.StyleController = this.lcPerson;
            this.teMontlySalary.TabIndex = 2;
            // 
            // cbeOccClass
            // 
            this.cbeOccClass.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "OccupationClass", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeOccClass.Location = new System.Drawing.Point(708, 123);
            this.cbeOccClass.Name = "cbeOccClass";
            this.cbeOccClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeOccClass.Size = new System.Drawing.Size(161, 20);
            this.cbeOccClass.StyleController = this.lcPerson;
            this.cbeOccClass.TabIndex = 1;
            // 
            // cbeTitle
            // 
            this.cbeTitle.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeTitle.Location = new System.Drawing.Point(145, 5);
            this.cbeTitle.Name = "cbeTitle";
            this.cbeTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeTitle.Size = new System.Drawing.Size(130, 20);
            this.cbeTitle.StyleController = this.lcPerson;
            this.cbeTitle.TabIndex = 3;
            // 
            // deDOB
            // 
            this.deDOB.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "DateOfBirth", true));
            this.deDOB.EditValue = null;
            this.deDOB.Location = new System.Drawing.Point(145, 36);
            this.deDOB.Name = "deDOB";
            this.deDOB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDOB.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.deDOB.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDOB.Size = new System.Drawing.Size(130, 20);
            this.deDOB.StyleController = this.lcPerson;
            this.deDOB.TabIndex = 4;
            // 
            // cbeAlternateIRPDOB
            // 
            this.cbeAlternateIRPDOB.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAlternateIRPDetails, "DateOfBirth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeAlternateIRPDOB.EditValue = null;
            this.cbeAlternateIRPDOB.Location = new System.Drawing.Point(148, 241);
            this.cbeAlternateIRPDOB.Name = "cbeAlternateIRPDOB";
            this.cbeAlternateIRPDOB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeAlternateIRPDOB.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.cbeAlternateIRPDOB.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cbeAlternateIRPDOB.Size = new System.Drawing.Size(122, 20);
            this.cbeAlternateIRPDOB.StyleController = this.lcPerson;
            this.cbeAlternateIRPDOB.TabIndex = 48;
            this.cbeAlternateIRPDOB.TabStop = false;
            // 
            // cbeAlternateIRPEducation
            // 
            this.cbeAlternateIRPEducation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAlternateIRPDetails, "Education", true));
            this.cbeAlternateIRPEducation.Location = new System.Drawing.Point(148, 271);
            this.cbeAlternateIRPEducation.Name = "cbeAlternateIRPEducation";
            this.cbeAlternateIRPEducation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeAlternateIRPEducation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeAlternateIRPEducation.Size = new System.Drawing.Size(122, 20);
            this.cbeAlternateIRPEducation.StyleController = this.lcPerson;
            this.cbeAlternateIRPEducation.TabIndex = 49;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tcgPerson,
            this.ItemForTitle,
            this.lciSurname,
            this.lciFirstNames,
            this.lciDOB,
            this.lciInitials});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(880, 521);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // tcgPerson
            // 
            this.tcgPerson.CustomizationFormText = "Extra Details";
            this.tcgPerson.Location = new System.Drawing.Point(0, 62);
            this.tcgPerson.Name = "tcgPerson";
            this.tcgPerson.SelectedTabPage = this.lcgTaxOccDetails;
            this.tcgPerson.SelectedTabPageIndex = 3;
            this.tcgPerson.Size = new System.Drawing.Size(880, 459);
            this.tcgPerson.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgDetails,
            this.layoutControlGroup1,
            this.lcgPersonalDetails,
            this.lcgTaxOccDetails,
            this.lcgContactDetails,
            this.layoutControlGroup4,
            this.lcgBusinessDetails,
            this.lcgBusinessOverheads});
            this.tcgPerson.Text = "Extra Details";
            this.tcgPerson.Shown += new System.EventHandler(this.tcgPerson_Shown);
            this.tcgPerson.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.tcgPerson_SelectedPageChanged);
            // 
            // lcgTaxOccDetails
            // 
            this.lcgTaxOccDetails.CustomizationFormText = "Tax && Occupation Details";
            this.lcgTaxOccDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcOMStaffCode,
            this.lciOMStaff,
            this.lciTaxDeduction,
            this.lciIncomeTaxNo,
            this.lciNameOfEmployer,
            this.lciTaxOffice,
            this.lciTaxDirectiveNumber,
            this.emptySpaceItem7,
            this.emptySpaceItem8,
            this.emptySpaceItem4});
            this.lcgTaxOccDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgTaxOccDetails.Name = "lcgTaxOccDetails";
            this.lcgTaxOccDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgTaxOccDetails.Size = new System.Drawing.Size(871, 428);
            this.lcgTaxOccDetails.Text = "Tax && Occupation Details";
            // 
            // lcOMStaffCode
            // 
            this.lcOMStaffCode.Control = this.teOMStaffCode;
            this.lcOMStaffCode.CustomizationFormText = "OM Staff Code";
            this.lcOMStaffCode.Location = new System.Drawing.Point(280, 0);
            this.lcOMStaffCode.MaxSize = new System.Drawing.Size(280, 31);
            this.lcOMStaffCode.MinSize = new System.Drawing.Size(170, 31);
            this.lcOMStaffCode.Name = "lcOMStaffCode";
            this.lcOMStaffCode.Size = new System.Drawing.Size(280, 31);
            this.lcOMStaffCode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcOMStaffCode.Text = "OM Staff Code";
            this.lcOMStaffCode.TextSize = new System.Drawing.Size(135, 13);
            this.lcOMStaffCode.TextToControlDistance = 5;
            // 
            // lciOMStaff
            // 
            this.lciOMStaff.Control = this.rgOMStaff;
            this.lciOMStaff.CustomizationFormText = "EvvaRex Staff";
            this.lciOMStaff.Location = new System.Drawing.Point(0, 0);
            this.lciOMStaff.MaxSize = new System.Drawing.Size(280, 31);
            this.lciOMStaff.MinSize = new System.Drawing.Size(170, 31);
            this.lciOMStaff.Name = "lciOMStaff";
            this.lciOMStaff.Size = new System.Drawing.Size(280, 31);
            this.lciOMStaff.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOMStaff.Text = "EvvaRex Staff";
            this.lciOMStaff.TextSize = new System.Drawing.Size(135, 13);
            this.lciOMStaff.TextToControlDistance = 5;
            // 
            // lciTaxDeduction
            // 
            this.lciTaxDeduction.Control = this.teTaxDeduction;
            this.lciTaxDeduction.CustomizationFormText = "Tax Deduction %";
            this.lciTaxDeduction.Location = new System.Drawing.Point(0, 31);
            this.lciTaxDeduction.MaxSize = new System.Drawing.Size(280, 31);
            this.lciTaxDeduction.MinSize = new System.Drawing.Size(170, 31);
            this.lciTaxDeduction.Name = "lciTaxDeduction";
            this.lciTaxDeduction.Size = new System.Drawing.Size(280, 31);
            this.lciTaxDeduction.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTaxDeduction.Text = "Tax Deduction %";
            this.lciTaxDeduction.TextSize = new System.Drawing.Size(135, 13);
            this.lciTaxDeduction.TextToControlDistance = 5;
            // 
            // lciIncomeTaxNo
            // 
            this.lciIncomeTaxNo.Control = this.teIncomeTaxNo;
            this.lciIncomeTaxNo.CustomizationFormText = "Income Tax No.";
            this.lciIncomeTaxNo.Location = new System.Drawing.Point(280, 31);
            this.lciIncomeTaxNo.MaxSize = new System.Drawing.Size(280, 31);
            this.lciIncomeTaxNo.MinSize = new System.Drawing.Size(170, 31);
            this.lciIncomeTaxNo.Name = "lciIncomeTaxNo";
            this.lciIncomeTaxNo.Size = new System.Drawing.Size(280, 31);
            this.lciIncomeTaxNo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciIncomeTaxNo.Text = "Income Tax No.";
            this.lciIncomeTaxNo.TextSize = new System.Drawing.Size(135, 13);
            this.lciIncomeTaxNo.TextToControlDistance = 5;
            // 
            // lciNameOfEmployer
            // 
            this.lciNameOfEmployer.Control = this.teNameOfEmployer;
            this.lciNameOfEmployer.CustomizationFormText = "Name of Employer";
            this.lciNameOfEmployer.Location = new System.Drawing.Point(560, 0);
            this.lciNameOfEmployer.MaxSize = new System.Drawing.Size(280, 31);
            this.lciNameOfEmployer.MinSize = new System.Drawing.Size(170, 31);
            this.lciNameOfEmployer.Name = "lciNameOfEmployer";
            this.lciNameOfEmployer.Size = new System.Drawing.Size(311, 31);
            this.lciNameOfEmployer.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNameOfEmployer.Text = "Name of Employer";
            this.lciNameOfEmployer.TextSize = new System.Drawing.Size(135, 13);
            this.lciNameOfEmployer.TextToControlDistance = 5;
            // 
            // lciTaxOffice
            // 
            this.lciTaxOffice.Control = this.cbeTaxOffice;
            this.lciTaxOffice.CustomizationFormText = "Tax Office";
            this.lciTaxOffice.Location = new System.Drawing.Point(560, 31);
            this.lciTaxOffice.MaxSize = new System.Drawing.Size(280, 31);
            this.lciTaxOffice.MinSize = new System.Drawing.Size(170, 31);
            this.lciTaxOffice.Name = "lciTaxOffice";
            this.lciTaxOffice.Size = new System.Drawing.Size(311, 31);
            this.lciTaxOffice.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTaxOffice.Text = "Tax Office";
            this.lciTaxOffice.TextSize = new System.Drawing.Size(135, 13);
            this.lciTaxOffice.TextToControlDistance = 5;
            // 
            // lciTaxDirectiveNumber
            // 
            this.lciTaxDirectiveNumber.Control = this.edtTaxDirectiveNumber;
            this.lciTaxDirectiveNumber.CustomizationFormText = "Tax Directive No.";
            this.lciTaxDirectiveNumber.Location = new System.Drawing.Point(0, 62);
            this.lciTaxDirectiveNumber.MaxSize = new System.Drawing.Size(280, 31);
            this.lciTaxDirectiveNumber.MinSize = new System.Drawing.Size(170, 31);
            this.lciTaxDirectiveNumber.Name = "lciTaxDirectiveNumber";
            this.lciTaxDirectiveNumber.Size = new System.Drawing.Size(280, 31);
            this.lciTaxDirectiveNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTaxDirectiveNumber.Text = "Tax Directive No.";
            this.lciTaxDirectiveNumber.TextSize = new System.Drawing.Size(135, 13);
            this.lciTaxDirectiveNumber.TextToControlDistance = 5;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(280, 62);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(280, 31);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(560, 62);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(311, 31);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 93);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(871, 335);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgDetails
            // 
            this.lcgDetails.CustomizationFormText = "Details";
            this.lcgDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGender,
            this.lciSmoker,
            this.lciOccupation,
            this.lciOccClass,
            this.lciMontlySalary,
            this.lciNetAssets,
            this.lciEducation,
            this.lciMarginalTax,
            this.lciDailyActivities,
            this.lcLanguage,
            this.lciIRPNote,
            this.emptySpaceItem3,
            this.lciOccNote});
            this.lcgDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgDetails.Name = "lcgDetails";
            this.lcgDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgDetails.Size = new System.Drawing.Size(871, 428);
            this.lcgDetails.Text = "Details";
            // 
            // lciGender
            // 
            this.lciGender.Control = this.rgGender;
            this.lciGender.CustomizationFormText = "Gender";
            this.lciGender.Location = new System.Drawing.Point(0, 0);
            this.lciGender.MaxSize = new System.Drawing.Size(280, 31);
            this.lciGender.MinSize = new System.Drawing.Size(170, 31);
            this.lciGender.Name = "lciGender";
            this.lciGender.Size = new System.Drawing.Size(280, 31);
            this.lciGender.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciGender.Text = "Gender";
            this.lciGender.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciGender.TextSize = new System.Drawing.Size(145, 13);
            this.lciGender.TextToControlDistance = 5;
            // 
            // lciSmoker
            // 
            this.lciSmoker.Control = this.rgSmoker;
            this.lciSmoker.CustomizationFormText = "Smoker";
            this.lciSmoker.FillControlToClientArea = false;
            this.lciSmoker.Location = new System.Drawing.Point(280, 0);
            this.lciSmoker.MaxSize = new System.Drawing.Size(280, 31);
            this.lciSmoker.MinSize = new System.Drawing.Size(170, 31);
            this.lciSmoker.Name = "lciSmoker";
            this.lciSmoker.Size = new System.Drawing.Size(280, 31);
            this.lciSmoker.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSmoker.Text = "Smoker";
            this.lciSmoker.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciSmoker.TextSize = new System.Drawing.Size(60, 13);
            this.lciSmoker.TextToControlDistance = 5;
            this.lciSmoker.TrimClientAreaToControl = false;
            // 
            // lciOccupation
            // 
            this.lciOccupation.Control = this.leOccupation;
            this.lciOccupation.CustomizationFormText = "Occupation";
            this.lciOccupation.Location = new System.Drawing.Point(0, 31);
            this.lciOccupation.MaxSize = new System.Drawing.Size(560, 31);
            this.lciOccupation.MinSize = new System.Drawing.Size(340, 31);
            this.lciOccupation.Name = "lciOccupation";
            this.lciOccupation.Size = new System.Drawing.Size(560, 31);
            this.lciOccupation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOccupation.Text = "Occupation";
            this.lciOccupation.TextSize = new System.Drawing.Size(135, 13);
            this.lciOccupation.TextToControlDistance = 5;
            // 
            // lciOccClass
            // 
            this.lciOccClass.Control = this.cbeOccClass;
            this.lciOccClass.CustomizationFormText = "Occupation Class";
            this.lciOccClass.Location = new System.Drawing.Point(560, 31);
            this.lciOccClass.MaxSize = new System.Drawing.Size(280, 31);
            this.lciOccClass.MinSize = new System.Drawing.Size(170, 31);
            this.lciOccClass.Name = "lciOccClass";
            this.lciOccClass.Size = new System.Drawing.Size(311, 31);
            this.lciOccClass.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOccClass.Text = "Occupation Class";
            this.lciOccClass.TextSize = new System.Drawing.Size(135, 13);
            this.lciOccClass.TextToControlDistance = 5;
            // 
            // lciMontlySalary
            // 
            this.lciMontlySalary.Control = this.teMontlySalary;
            this.lciMontlySalary.CustomizationFormText = "Monthly Salary";
            this.lciMontlySalary.Location = new System.Drawing.Point(0, 62);
            this.lciMontlySalary.MaxSize = new System.Drawing.Size(280, 31);
            this.lciMontlySalary.MinSize = new System.Drawing.Size(170, 31);
            this.lciMontlySalary.Name = "lciMontlySalary";
            this.lciMontlySalary.Size = new System.Drawing.Size(280, 31);
            this.lciMontlySalary.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMontlySalary.Text = "Monthly Salary";
            this.lciMontlySalary.TextSize = new System.Drawing.Size(135, 13);
            this.lciMontlySalary.TextToControlDistance = 5;
            // 
            // lciNetAssets
            // 
            this.lciNetAssets.Control = this.spNetAssets;
            this.lciNetAssets.CustomizationFormText = "Net Assets";
            this.lciNetAssets.Location = new System.Drawing.Point(280, 62);
            this.lciNetAssets.MaxSize = new System.Drawing.Size(280, 31);
            this.lciNetAssets.MinSize = new System.Drawing.Size(170, 31);
            this.lciNetAssets.Name = "lciNetAssets";
            this.lciNetAssets.Size = new System.Drawing.Size(280, 31);
            this.lciNetAssets.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNetAssets.Text = "Net Assets";
            this.lciNetAssets.TextSize = new System.Drawing.Size(135, 13);
            this.lciNetAssets.TextToControlDistance = 5;
            // 
            // lciEducation
            // 
            this.lciEducation.Control = this.cbeEducation;
            this.lciEducation.CustomizationFormText = "Education";
            this.lciEducation.Location = new System.Drawing.Point(560, 0);
            this.lciEducation.MaxSize = new System.Drawing.Size(280, 31);
            this.lciEducation.MinSize = new System.Drawing.Size(170, 31);
            this.lciEducation.Name = "lciEducation";
            this.lciEducation.Size = new System.Drawing.Size(311, 31);
            this.lciEducation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciEducation.Text = "Education";
            this.lciEducation.TextSize = new System.Drawing.Size(135, 13);
            this.lciEducation.TextToControlDistance = 5;
            // 
            // lciMarginalTax
            // 
            this.lciMarginalTax.Control = this.teMarginalTaxRate;
            this.lciMarginalTax.CustomizationFormText = "Marginal Tax";
            this.lciMarginalTax.Location = new System.Drawing.Point(560, 62);
            this.lciMarginalTax.MaxSize = new System.Drawing.Size(280, 31);
            this.lciMarginalTax.MinSize = new System.Drawing.Size(170, 31);
            this.lciMarginalTax.Name = "lciMarginalTax";
            this.lciMarginalTax.Size = new System.Drawing.Size(311, 31);
            this.lciMarginalTax.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMarginalTax.Text = "Marginal Tax %";
            this.lciMarginalTax.TextSize = new System.Drawing.Size(135, 13);
            this.lciMarginalTax.TextToControlDistance = 5;
            // 
            // lciDailyActivities
            // 
            this.lciDailyActivities.Control = this.siDailyTasks;
            this.lciDailyActivities.CustomizationFormText = "Occupation Class Questions: Allocation of working hours";
            this.lciDailyActivities.Location = new System.Drawing.Point(0, 124);
            this.lciDailyActivities.MaxSize = new System.Drawing.Size(840, 144);
            this.lciDailyActivities.MinSize = new System.Drawing.Size(510, 144);
            this.lciDailyActivities.Name = "lciDailyActivities";
            this.lciDailyActivities.Size = new System.Drawing.Size(871, 144);
            this.lciDailyActivities.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDailyActivities.Text = "Occupation Class Questions: Allocation of working hours";
            this.lciDailyActivities.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDailyActivities.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciDailyActivities.TextSize = new System.Drawing.Size(104, 13);
            this.lciDailyActivities.TextToControlDistance = 5;
            // 
            // lcLanguage
            // 
            this.lcLanguage.Control = this.cbeLanguage;
            this.lcLanguage.CustomizationFormText = "Correspondence Language";
            this.lcLanguage.Location = new System.Drawing.Point(0, 93);
            this.lcLanguage.MaxSize = new System.Drawing.Size(280, 31);
            this.lcLanguage.MinSize = new System.Drawing.Size(170, 31);
            this.lcLanguage.Name = "lcLanguage";
            this.lcLanguage.Size = new System.Drawing.Size(871, 31);
            this.lcLanguage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcLanguage.Text = "Corr. Language";
            this.lcLanguage.TextSize = new System.Drawing.Size(135, 13);
            this.lcLanguage.TextToControlDistance = 5;
            // 
            // lciIRPNote
            // 
            this.lciIRPNote.Control = this.lblIRPNote;
            this.lciIRPNote.CustomizationFormText = "layoutControlItem4";
            this.lciIRPNote.Location = new System.Drawing.Point(0, 268);
            this.lciIRPNote.MaxSize = new System.Drawing.Size(2510, 60);
            this.lciIRPNote.MinSize = new System.Drawing.Size(73, 23);
            this.lciIRPNote.Name = "lciIRPNote";
            this.lciIRPNote.Size = new System.Drawing.Size(861, 60);
            this.lciIRPNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciIRPNote.Text = "lciIRPNote";
            this.lciIRPNote.TextSize = new System.Drawing.Size(0, 0);
            this.lciIRPNote.TextToControlDistance = 0;
            this.lciIRPNote.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(861, 268);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(10, 60);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciOccNote
            // 
            this.lciOccNote.Control = this.lblOccNote;
            this.lciOccNote.CustomizationFormText = "lciOccNote";
            this.lciOccNote.Location = new System.Drawing.Point(0, 328);
            this.lciOccNote.MaxSize = new System.Drawing.Size(0, 80);
            this.lciOccNote.MinSize = new System.Drawing.Size(20, 23);
            this.lciOccNote.Name = "lciOccNote";
            this.lciOccNote.Size = new System.Drawing.Size(871, 100);
            this.lciOccNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOccNote.Text = "lciOccNote";
            this.lciOccNote.TextSize = new System.Drawing.Size(0, 0);
            this.lciOccNote.TextToControlDistance = 0;
            this.lciOccNote.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Alternate IRP Rating";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciIRPRelationship,
            this.lciIRPDateOfBirth,
            this.lciIRPEducation,
            this.lciIRPMonthlySalary,
            this.lciIRPNetAssets,
            this.esiSideIRPTab,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(871, 428);
            this.layoutControlGroup1.Text = "Alternate IRP Rating";
            // 
            // lciIRPRelationship
            // 
            this.lciIRPRelationship.Control = this.cbeAlternateIRPRelationship;
            this.lciIRPRelationship.CustomizationFormText = "Relationship";
            this.lciIRPRelationship.Location = new System.Drawing.Point(0, 119);
            this.lciIRPRelationship.Name = "lciIRPRelationship";
            this.lciIRPRelationship.Size = new System.Drawing.Size(272, 30);
            this.lciIRPRelationship.Text = "Relationship";
            this.lciIRPRelationship.TextSize = new System.Drawing.Size(135, 13);
            this.lciIRPRelationship.TextToControlDistance = 5;
            // 
            // lciIRPDateOfBirth
            // 
            this.lciIRPDateOfBirth.Control = this.cbeAlternateIRPDOB;
            this.lciIRPDateOfBirth.CustomizationFormText = "Date of Birth";
            this.lciIRPDateOfBirth.Location = new System.Drawing.Point(0, 149);
            this.lciIRPDateOfBirth.Name = "lciIRPDateOfBirth";
            this.lciIRPDateOfBirth.Size = new System.Drawing.Size(272, 30);
            this.lciIRPDateOfBirth.Text = "Date of Birth";
            this.lciIRPDateOfBirth.TextSize = new System.Drawing.Size(135, 13);
            this.lciIRPDateOfBirth.TextToControlDistance = 5;
            // 
            // lciIRPEducation
            // 
            this.lciIRPEducation.Control = this.cbeAlternateIRPEducation;
            this.lciIRPEducation.CustomizationFormText = "Education";
            this.lciIRPEducation.Location = new System.Drawing.Point(0, 179);
            this.lciIRPEducation.Name = "lciIRPEducation";
            this.lciIRPEducation.Size = new System.Drawing.Size(272, 30);
            this.lciIRPEducation.Text = "Education";
            this.lciIRPEducation.TextSize = new System.Drawing.Size(135, 13);
            this.lciIRPEducation.TextToControlDistance = 5;
            // 
            // lciIRPMonthlySalary
            // 
            this.lciIRPMonthlySalary.Control = this.teAlternateIRPMonthlySalary;
            this.lciIRPMonthlySalary.CustomizationFormText = "Monthly Salary";
            this.lciIRPMonthlySalary.Location = new System.Drawing.Point(0, 209);
            this.lciIRPMonthlySalary.Name = "lciIRPMonthlySalary";
            this.lciIRPMonthlySalary.Size = new System.Drawing.Size(272, 30);
            this.lciIRPMonthlySalary.Text = "Monthly Salary";
            this.lciIRPMonthlySalary.TextSize = new System.Drawing.Size(135, 13);
            this.lciIRPMonthlySalary.TextToControlDistance = 5;
            // 
            // lciIRPNetAssets
            // 
            this.lciIRPNetAssets.Control = this.teAlternateNetAssets;
            this.lciIRPNetAssets.CustomizationFormText = "Net Assets";
            this.lciIRPNetAssets.Location = new System.Drawing.Point(0, 239);
            this.lciIRPNetAssets.Name = "lciIRPNetAssets";
            this.lciIRPNetAssets.Size = new System.Drawing.Size(272, 30);
            this.lciIRPNetAssets.Text = "Net Assets";
            this.lciIRPNetAssets.TextSize = new System.Drawing.Size(135, 13);
            this.lciIRPNetAssets.TextToControlDistance = 5;
            // 
            // esiSideIRPTab
            // 
            this.esiSideIRPTab.CustomizationFormText = "emptySpaceItem3";
            this.esiSideIRPTab.Location = new System.Drawing.Point(272, 0);
            this.esiSideIRPTab.MinSize = new System.Drawing.Size(110, 30);
            this.esiSideIRPTab.Name = "esiSideIRPTab";
            this.esiSideIRPTab.Size = new System.Drawing.Size(599, 269);
            this.esiSideIRPTab.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.esiSideIRPTab.Text = "esiSideIRPTab";
            this.esiSideIRPTab.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.lblAlternateIRPNote;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 269);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(30, 30);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(853, 159);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.rgCalculateAlternateIRP;
            this.layoutControlItem3.CustomizationFormText = "Calculate alternate IRP?";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(272, 119);
            this.layoutControlItem3.Text = "Calculate alternate IRP?";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(135, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(853, 269);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(18, 159);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgPersonalDetails
            // 
            this.lcgPersonalDetails.CustomizationFormText = "Personal Details";
            this.lcgPersonalDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcIDType,
            this.lcMaritalStatus,
            this.lcIDNumber,
            this.lciMarriageDate,
            this.lciPrevSurname,
            this.lciNationality,
            this.lcgPassportDetails,
            this.lcRace,
            this.lcSuffix,
            this.lciHomeLanguage,
            this.lciNickName,
            this.emptySpaceItem1,
            this.lcPassportNumber});
            this.lcgPersonalDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgPersonalDetails.Name = "lcgPersonalDetails";
            this.lcgPersonalDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgPersonalDetails.Size = new System.Drawing.Size(871, 428);
            this.lcgPersonalDetails.Text = "Additional Personal Details";
            // 
            // lcIDType
            // 
            this.lcIDType.Control = this.cbeIDType;
            this.lcIDType.CustomizationFormText = "Identity Type";
            this.lcIDType.Location = new System.Drawing.Point(0, 93);
            this.lcIDType.MaxSize = new System.Drawing.Size(280, 31);
            this.lcIDType.MinSize = new System.Drawing.Size(170, 31);
            this.lcIDType.Name = "lcIDType";
            this.lcIDType.Size = new System.Drawing.Size(280, 31);
            this.lcIDType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcIDType.Text = "Identity Type";
            this.lcIDType.TextSize = new System.Drawing.Size(135, 13);
            this.lcIDType.TextToControlDistance = 5;
            // 
            // lcMaritalStatus
            // 
            this.lcMaritalStatus.Control = this.cbeMaritalStatus;
            this.lcMaritalStatus.CustomizationFormText = "Marital Status";
            this.lcMaritalStatus.Location = new System.Drawing.Point(0, 62);
            this.lcMaritalStatus.MaxSize = new System.Drawing.Size(280, 31);
            this.lcMaritalStatus.MinSize = new System.Drawing.Size(170, 31);
            this.lcMaritalStatus.Name = "lcMaritalStatus";
            this.lcMaritalStatus.Size = new System.Drawing.Size(280, 31);
            this.lcMaritalStatus.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcMaritalStatus.Text = "Marital Status";
            this.lcMaritalStatus.TextSize = new System.Drawing.Size(135, 13);
            this.lcMaritalStatus.TextToControlDistance = 5;
            // 
            // lcIDNumber
            // 
            this.lcIDNumber.Control = this.teIDNumber;
            this.lcIDNumber.CustomizationFormText = "Identity Number";
            this.lcIDNumber.Location = new System.Drawing.Point(280, 93);
            this.lcIDNumber.MaxSize = new System.Drawing.Size(280, 31);
            this.lcIDNumber.MinSize = new System.Drawing.Size(170, 31);
            this.lcIDNumber.Name = "lcIDNumber";
            this.lcIDNumber.Size = new System.Drawing.Size(280, 31);
            this.lcIDNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcIDNumber.Text = "Identity Number";
            this.lcIDNumber.TextSize = new System.Drawing.Size(135, 13);
            this.lcIDNumber.TextToControlDistance = 5;
            // 
            // lciMarriageDate
            // 
            this.lciMarriageDate.Control = this.deMarriageDate;
            this.lciMarriageDate.CustomizationFormText = "Marriage Date";
            this.lciMarriageDate.Location = new System.Drawing.Point(280, 62);
            this.lciMarriageDate.MaxSize = new System.Drawing.Size(280, 31);
            this.lciMarriageDate.MinSize = new System.Drawing.Size(170, 31);
            this.lciMarriageDate.Name = "lciMarriageDate";
            this.lciMarriageDate.Size = new System.Drawing.Size(280, 31);
            this.lciMarriageDate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciMarriageDate.Text = "Marriage Date";
            this.lciMarriageDate.TextSize = new System.Drawing.Size(135, 13);
            this.lciMarriageDate.TextToControlDistance = 5;
            // 
            // lciPrevSurname
            // 
            this.lciPrevSurname.Control = this.tePrevSurname;
            this.lciPrevSurname.CustomizationFormText = "Previous Surname";
            this.lciPrevSurname.Location = new System.Drawing.Point(560, 62);
            this.lciPrevSurname.MaxSize = new System.Drawing.Size(280, 31);
            this.lciPrevSurname.MinSize = new System.Drawing.Size(170, 31);
            this.lciPrevSurname.Name = "lciPrevSurname";
            this.lciPrevSurname.Size = new System.Drawing.Size(311, 31);
            this.lciPrevSurname.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciPrevSurname.Text = "Previous Surname";
            this.lciPrevSurname.TextSize = new System.Drawing.Size(135, 13);
            this.lciPrevSurname.TextToControlDistance = 5;
            // 
            // lciNationality
            // 
            this.lciNationality.Control = this.cbeNationality;
            this.lciNationality.CustomizationFormText = "Nationality";
            this.lciNationality.Location = new System.Drawing.Point(0, 181);
            this.lciNationality.MaxSize = new System.Drawing.Size(280, 31);
            this.lciNationality.MinSize = new System.Drawing.Size(170, 31);
            this.lciNationality.Name = "lciNationality";
            this.lciNationality.Size = new System.Drawing.Size(871, 247);
            this.lciNationality.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNationality.Text = "Nationality";
            this.lciNationality.TextSize = new System.Drawing.Size(135, 13);
            this.lciNationality.TextToControlDistance = 5;
            // 
            // lcgPassportDetails
            // 
            this.lcgPassportDetails.CustomizationFormText = "Passport Details";
            this.lcgPassportDetails.ExpandButtonVisible = true;
            this.lcgPassportDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPlaceOfIssue,
            this.lcDateOfIssue,
            this.lcDateExpire,
            this.lciCountyOfIssue});
            this.lcgPassportDetails.Location = new System.Drawing.Point(0, 124);
            this.lcgPassportDetails.Name = "lcgPassportDetails";
            this.lcgPassportDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgPassportDetails.Size = new System.Drawing.Size(871, 57);
            this.lcgPassportDetails.Text = "Passport Details";
            // 
            // lcPlaceOfIssue
            // 
            this.lcPlaceOfIssue.Control = this.tePlaceOfIssue;
            this.lcPlaceOfIssue.CustomizationFormText = "Place of Issue";
            this.lcPlaceOfIssue.Location = new System.Drawing.Point(0, 0);
            this.lcPlaceOfIssue.MaxSize = new System.Drawing.Size(280, 31);
            this.lcPlaceOfIssue.MinSize = new System.Drawing.Size(170, 31);
            this.lcPlaceOfIssue.Name = "lcPlaceOfIssue";
            this.lcPlaceOfIssue.Size = new System.Drawing.Size(209, 31);
            this.lcPlaceOfIssue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcPlaceOfIssue.Text = "Place of Issue";
            this.lcPlaceOfIssue.TextSize = new System.Drawing.Size(135, 13);
            this.lcPlaceOfIssue.TextToControlDistance = 5;
            // 
            // lcDateOfIssue
            // 
            this.lcDateOfIssue.Control = this.deDateOfIssue;
            this.lcDateOfIssue.CustomizationFormText = "Date of Issue";
            this.lcDateOfIssue.Location = new System.Drawing.Point(418, 0);
            this.lcDateOfIssue.MaxSize = new System.Drawing.Size(280, 31);
            this.lcDateOfIssue.MinSize = new System.Drawing.Size(170, 31);
            this.lcDateOfIssue.Name = "lcDateOfIssue";
            this.lcDateOfIssue.Size = new System.Drawing.Size(209, 31);
            this.lcDateOfIssue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcDateOfIssue.Text = "Date of Issue";
            this.lcDateOfIssue.TextSize = new System.Drawing.Size(135, 13);
            this.lcDateOfIssue.TextToControlDistance = 5;
            // 
            // lcDateExpire
            // 
            this.lcDateExpire.Control = this.deExpiryDate;
            this.lcDateExpire.CustomizationFormText = "Expiry Date";
            this.lcDateExpire.Location = new System.Drawing.Point(627, 0);
            this.lcDateExpire.MaxSize = new System.Drawing.Size(280, 31);
            this.lcDateExpire.MinSize = new System.Drawing.Size(170, 31);
            this.lcDateExpire.Name = "lcDateExpire";
            this.lcDateExpire.Size = new System.Drawing.Size(238, 31);
            this.lcDateExpire.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcDateExpire.Text = "Expiry Date";
            this.lcDateExpire.TextSize = new System.Drawing.Size(135, 13);
            this.lcDateExpire.TextToControlDistance = 5;
            // 
            // lciCountyOfIssue
            // 
            this.lciCountyOfIssue.Control = this.cbeCountryOfIssue;
            this.lciCountyOfIssue.CustomizationFormText = "Country of Issue";
            this.lciCountyOfIssue.Location = new System.Drawing.Point(209, 0);
            this.lciCountyOfIssue.MaxSize = new System.Drawing.Size(280, 31);
            this.lciCountyOfIssue.MinSize = new System.Drawing.Size(181, 30);
            this.lciCountyOfIssue.Name = "lciCountyOfIssue";
            this.lciCountyOfIssue.Size = new System.Drawing.Size(209, 31);
            this.lciCountyOfIssue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCountyOfIssue.Text = "Country of Issue";
            this.lciCountyOfIssue.TextSize = new System.Drawing.Size(135, 13);
            this.lciCountyOfIssue.TextToControlDistance = 5;
            // 
            // lcRace
            // 
            this.lcRace.Control = this.cbeRace;
            this.lcRace.CustomizationFormText = "Race";
            this.lcRace.Location = new System.Drawing.Point(280, 31);
            this.lcRace.MaxSize = new System.Drawing.Size(280, 31);
            this.lcRace.MinSize = new System.Drawing.Size(170, 31);
            this.lcRace.Name = "lcRace";
            this.lcRace.Size = new System.Drawing.Size(591, 31);
            this.lcRace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcRace.Text = "Race";
            this.lcRace.TextSize = new System.Drawing.Size(135, 13);
            this.lcRace.TextToControlDistance = 5;
            // 
            // lcSuffix
            // 
            this.lcSuffix.Control = this.cbeSuffix;
            this.lcSuffix.CustomizationFormText = "Suffix";
            this.lcSuffix.Location = new System.Drawing.Point(0, 0);
            this.lcSuffix.MaxSize = new System.Drawing.Size(280, 31);
            this.lcSuffix.MinSize = new System.Drawing.Size(170, 31);
            this.lcSuffix.Name = "lcSuffix";
            this.lcSuffix.Size = new System.Drawing.Size(280, 31);
            this.lcSuffix.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcSuffix.Text = "Suffix";
            this.lcSuffix.TextSize = new System.Drawing.Size(135, 13);
            this.lcSuffix.TextToControlDistance = 5;
            // 
            // lciHomeLanguage
            // 
            this.lciHomeLanguage.Control = this.cbeHomeLanguage;
            this.lciHomeLanguage.CustomizationFormText = "Home Language";
            this.lciHomeLanguage.Location = new System.Drawing.Point(0, 31);
            this.lciHomeLanguage.MaxSize = new System.Drawing.Size(280, 31);
            this.lciHomeLanguage.MinSize = new System.Drawing.Size(170, 31);
            this.lciHomeLanguage.Name = "lciHomeLanguage";
            this.lciHomeLanguage.Size = new System.Drawing.Size(280, 31);
            this.lciHomeLanguage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciHomeLanguage.Text = "Home Language";
            this.lciHomeLanguage.TextSize = new System.Drawing.Size(135, 13);
            this.lciHomeLanguage.TextToControlDistance = 5;
            // 
            // lciNickName
            // 
            this.lciNickName.Control = this.teNickName;
            this.lciNickName.CustomizationFormText = "Nick Name";
            this.lciNickName.Location = new System.Drawing.Point(280, 0);
            this.lciNickName.MaxSize = new System.Drawing.Size(280, 31);
            this.lciNickName.MinSize = new System.Drawing.Size(170, 31);
            this.lciNickName.Name = "lciNickName";
            this.lciNickName.Size = new System.Drawing.Size(280, 31);
            this.lciNickName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNickName.Text = "Preferred Name / Nick Name";
            this.lciNickName.TextSize = new System.Drawing.Size(135, 13);
            this.lciNickName.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(560, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(280, 30);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(170, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(311, 31);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcPassportNumber
            // 
            this.lcPassportNumber.Control = this.tePassportNumber;
            this.lcPassportNumber.CustomizationFormText = "Passport Number";
            this.lcPassportNumber.Location = new System.Drawing.Point(560, 93);
            this.lcPassportNumber.MaxSize = new System.Drawing.Size(280, 31);
            this.lcPassportNumber.MinSize = new System.Drawing.Size(170, 31);
            this.lcPassportNumber.Name = "lcPassportNumber";
            this.lcPassportNumber.Size = new System.Drawing.Size(311, 31);
            this.lcPassportNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcPassportNumber.Text = "Passport Number";
            this.lcPassportNumber.TextSize = new System.Drawing.Size(135, 13);
            this.lcPassportNumber.TextToControlDistance = 5;
            // 
            // lcgContactDetails
            // 
            this.lcgContactDetails.CustomizationFormText = "Contact Details";
            this.lcgContactDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgContactDetails.Name = "lcgContactDetails";
            this.lcgContactDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgContactDetails.Size = new System.Drawing.Size(871, 428);
            this.lcgContactDetails.Text = "Contact Details";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "Relationships";
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(871, 428);
            this.layoutControlGroup4.Text = "Relationships";
            // 
            // lcgBusinessDetails
            // 
            this.lcgBusinessDetails.CustomizationFormText = "Business Valuation";
            this.lcgBusinessDetails.Location = new System.Drawing.Point(0, 0);
            this.lcgBusinessDetails.Name = "lcgBusinessDetails";
            this.lcgBusinessDetails.OptionsItemText.TextToControlDistance = 5;
            this.lcgBusinessDetails.Size = new System.Drawing.Size(871, 428);
            this.lcgBusinessDetails.Text = "Business Valuation";
            // 
            // lcgBusinessOverheads
            // 
            this.lcgBusinessOverheads.CustomizationFormText = "Business Overheads";
            this.lcgBusinessOverheads.Location = new System.Drawing.Point(0, 0);
            this.lcgBusinessOverheads.Name = "lcgBusinessOverheads";
            this.lcgBusinessOverheads.OptionsItemText.TextToControlDistance = 5;
            this.lcgBusinessOverheads.Size = new System.Drawing.Size(871, 428);
            this.lcgBusinessOverheads.Text = "Business Overheads";
            // 
            // ItemForTitle
            // 
            this.ItemForTitle.Control = this.cbeTitle;
            this.ItemForTitle.CustomizationFormText = "Title";
            this.ItemForTitle.Location = new System.Drawing.Point(0, 0);
            this.ItemForTitle.MaxSize = new System.Drawing.Size(280, 31);
            this.ItemForTitle.MinSize = new System.Drawing.Size(170, 31);
            this.ItemForTitle.Name = "ItemForTitle";
            this.ItemForTitle.Size = new System.Drawing.Size(280, 31);
            this.ItemForTitle.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForTitle.Text = "Title";
            this.ItemForTitle.TextSize = new System.Drawing.Size(135, 13);
            this.ItemForTitle.TextToControlDistance = 5;
            // 
            // lciSurname
            // 
            this.lciSurname.Control = this.teSurname;
            this.lciSurname.CustomizationFormText = "Surname";
            this.lciSurname.Location = new System.Drawing.Point(280, 0);
            this.lciSurname.MaxSize = new System.Drawing.Size(280, 31);
            this.lciSurname.MinSize = new System.Drawing.Size(170, 31);
            this.lciSurname.Name = "lciSurname";
            this.lciSurname.Size = new System.Drawing.Size(280, 31);
            this.lciSurname.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSurname.Text = "Surname";
            this.lciSurname.TextSize = new System.Drawing.Size(135, 13);
            this.lciSurname.TextToControlDistance = 5;
            this.lciSurname.DoubleClick += new System.EventHandler(this.lciSurname_DoubleClick);
            // 
            // lciFirstNames
            // 
            this.lciFirstNames.Control = this.teFirstNames;
            this.lciFirstNames.CustomizationFormText = "First Name(s)";
            this.lciFirstNames.Location = new System.Drawing.Point(560, 0);
            this.lciFirstNames.MaxSize = new System.Drawing.Size(280, 31);
            this.lciFirstNames.MinSize = new System.Drawing.Size(170, 31);
            this.lciFirstNames.Name = "lciFirstNames";
            this.lciFirstNames.Size = new System.Drawing.Size(320, 31);
            this.lciFirstNames.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFirstNames.Text = "First Name(s)";
            this.lciFirstNames.TextSize = new System.Drawing.Size(135, 13);
            this.lciFirstNames.TextToControlDistance = 5;
            // 
            // lciDOB
            // 
            this.lciDOB.Control = this.deDOB;
            this.lciDOB.CustomizationFormText = "Date of Birth";
            this.lciDOB.Location = new System.Drawing.Point(0, 31);
            this.lciDOB.MaxSize = new System.Drawing.Size(280, 31);
            this.lciDOB.MinSize = new System.Drawing.Size(170, 31);
            this.lciDOB.Name = "lciDOB";
            this.lciDOB.Size = new System.Drawing.Size(280, 31);
            this.lciDOB.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDOB.Text = "Date of Birth";
            this.lciDOB.TextSize = new System.Drawing.Size(135, 13);
            this.lciDOB.TextToControlDistance = 5;
            // 
            // lciInitials
            // 
            this.lciInitials.Control = this.teInitials;
            this.lciInitials.CustomizationFormText = "Initials";
            this.lciInitials.Location = new System.Drawing.Point(280, 31);
            this.lciInitials.MaxSize = new System.Drawing.Size(280, 31);
            this.lciInitials.MinSize = new System.Drawing.Size(170, 31);
            this.lciInitials.Name = "lciInitials";
            this.lciInitials.Size = new System.Drawing.Size(600, 31);
            this.lciInitials.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciInitials.Text = "Initials";
            this.lciInitials.TextSize = new System.Drawing.Size(135, 13);
            this.lciInitials.TextToControlDistance = 5;
            // 
            // obsDailyActivities
            // 
            this.obsDailyActivities.DataMember = "DailyActivities";
            this.obsDailyActivities.DataSource = this.obsView;
            // 
            // gcSmokerStatus
            // 
            this.gcSmokerStatus.Caption = "Smoker Status";
            this.gcSmokerStatus.FieldName = "Description";
            this.gcSmokerStatus.Name = "gcSmokerStatus";
            this.gcSmokerStatus.OptionsColumn.ShowCaption = false;
            this.gcSmokerStatus.Visible = true;
            this.gcSmokerStatus.VisibleIndex = 0;
            // 
            // gcolMaritalStatus
            // 
            this.gcolMaritalStatus.Caption = "Race";
            this.gcolMaritalStatus.FieldName = "Description";
            this.gcolMaritalStatus.Name = "gcolMaritalStatus";
            this.gcolMaritalStatus.OptionsColumn.ShowCaption = false;
            this.gcolMaritalStatus.Visible = true;
            this.gcolMaritalStatus.VisibleIndex = 0;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Marital Status";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ShowCaption = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // grdColLanguage
            // 
            this.grdColLanguage.Caption = "Language";
            this.grdColLanguage.FieldName = "Name";
            this.grdColLanguage.Name = "grdColLanguage";
            this.grdColLanguage.OptionsColumn.AllowEdit = false;
            this.grdColLanguage.OptionsColumn.ReadOnly = true;
            this.grdColLanguage.OptionsColumn.ShowCaption = false;
            this.grdColLanguage.Visible = true;
            this.grdColLanguage.VisibleIndex = 0;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControl1;
            this.layoutControlItem1.CustomizationFormText = resources.GetString("layoutControlItem1.CustomizationFormText");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 210);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1092, 23);
            this.layoutControlItem1.Text = resources.GetString("layoutControlItem1.Text");
            this.layoutControlItem1.TextSize = new System.Drawing.Size(977, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // eepAlternateIRPDetails
            // 
            this.eepAlternateIRPDetails.ContainerControl = this;
            this.eepAlternateIRPDetails.DataSource = this.obsAlternateIRPDetails;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.edtTaxDirectiveNumber;
            this.layoutControlItem4.CustomizationFormText = "Tax Directive No.";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 62);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(280, 31);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(170, 31);
            this.layoutControlItem4.Name = "lciTaxDirectiveNumber";
            this.layoutControlItem4.Size = new System.Drawing.Size(280, 366);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "Tax Directive No.";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(135, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.teOMStaffCode;
            this.layoutControlItem5.CustomizationFormText = "OM Staff Code";
            this.layoutControlItem5.Location = new System.Drawing.Point(280, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(280, 31);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(170, 31);
            this.layoutControlItem5.Name = "lcOMStaffCode";
            this.layoutControlItem5.Size = new System.Drawing.Size(280, 31);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "OM Staff Code";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(135, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 93);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(280, 335);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 62);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(280, 56);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 123);
            this.emptySpaceItem6.Name = "emptySpaceItem4";
            this.emptySpaceItem6.Size = new System.Drawing.Size(871, 305);
            this.emptySpaceItem6.Text = "emptySpaceItem4";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.rgOMStaff;
            this.layoutControlItem7.CustomizationFormText = "EvvaRex Staff";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(280, 31);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(170, 31);
            this.layoutControlItem7.Name = "lciOMStaff";
            this.layoutControlItem7.Size = new System.Drawing.Size(280, 31);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = "EvvaRex Staff";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(135, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // obsSARSCountries
            // 
            this.obsSARSCountries.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Info.SARSCountryInfos);
            // 
            // PersonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcPerson);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PersonView";
            this.Size = new System.Drawing.Size(880, 521);
            this.Leave += new System.EventHandler(this.PersonView_Leave);
            this.Enter += new System.EventHandler(this.PersonView_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.obsTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPerson)).EndInit();
            this.lcPerson.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxDirectiveNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCountryOfIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCalculateAlternateIRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAlternateIRPDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAlternateNetAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAlternateIRPMonthlySalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPRelationship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siDailyTasks.Properties)).EndInit();
            this.siDailyTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcDailyActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAnswers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDailyActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iseSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNameOfEmployer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIncomeTaxNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTaxOffice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTaxDeduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMarginalTaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgOMStaff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSmoker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeEducation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeHomeLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOMStaffCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spNetAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeNationality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNickName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePrevSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deMarriageDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deMarriageDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeRace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeMaritalStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExpiryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDateOfIssue.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDateOfIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePlaceOfIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePassportNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeIDType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInitials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIDNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leOccupation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMontlySalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeOccClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPDOB.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPDOB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAlternateIRPEducation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcgPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTaxOccDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOMStaffCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOMStaff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxDeduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncomeTaxNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNameOfEmployer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxOffice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTaxDirectiveNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSmoker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOccupation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOccClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMontlySalary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNetAssets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEducation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMarginalTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDailyActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOccNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPRelationship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPDateOfBirth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPEducation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPMonthlySalary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIRPNetAssets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiSideIRPTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPersonalDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIDType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMaritalStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIDNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMarriageDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrevSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNationality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPassportDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPlaceOfIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDateOfIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDateExpire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountyOfIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciHomeLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNickName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPassportNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgContactDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgBusinessOverheads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFirstNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDOB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsDailyActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAlternateIRPDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsSARSCountries)).EndInit();
            this.ResumeLayout(false);

        }
#endregion
    }
}
