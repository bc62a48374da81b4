/*
 * Lists a party's scenarios in a grouped, read-only grid and reports the chosen one through the
 * SelectScenario delegate. AddParty filters by category id and selection description, wraps each
 * match in a ScenarioViewModel and adds it to the obsView binding source that feeds the grid. If
 * nothing matches, a placeholder is added and selected at once. Rows accumulate across calls until
 * ClearParties empties them, and focusing a row also calls SelectScenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work
{
    using Core;
    using ScenarioCollection = IList<PartyCore>;

    public class ScenarioSelectionView : SubjectView<ScenarioCollection>
    {
    }

    public class ScenarioSelectView : ScenarioSelectionView, IScenarioSelectView
    {
        private System.ComponentModel.IContainer components;
        private ExGridControl gcScenarios;
        private ExGridView gvScenario;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbClient;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colScenarioType;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAdviceDate;

        public ScenarioSelectView()
        {
            InitializeComponent();
        }

        public Func<Scenario, bool> SelectScenario { get; set; }
        public Func<Scenario, bool> UpdateSelectedScenarioDetails { get; set; }

        public void AddParty(CategoryInfo category, ISelectionItem selectionItem, PartyCore party)
        {
            List<Scenario> scenarios = new List<Scenario>
                (party.Scenarios.Where(
                    s =>
                    {
                        switch(category.Id)
                        {
                            case "IAT_SA":
                                // Because && binds tighter than ||, this matches Savings scenarios
                                // when the description contains "Savings - Other Goal", or
                                // Retirement scenarios when it contains "Pre-Retirement Savings".
                                // For example, a Retirement scenario with a "Savings - Other Goal"
                                // description is excluded.
                                return s.ScenarioType == ScenarioTypes.Savings &&
                                       selectionItem.Description.Contains("Savings - Other Goal") ||
                                       s.ScenarioType == ScenarioTypes.Retirement
                                       && selectionItem.Description.Contains("Pre-Retirement Savings");
                            case "PKG_SA":
                                return s.ScenarioType == ScenarioTypes.Risk;
                        }
                        // Any other category id matches nothing, which leads to the placeholder
                        // row below.
                        return false;                            
                    }));

            foreach (var scenario in scenarios)
            {
                ScenarioViewModel vm = new ScenarioViewModel(scenario, party.FullName);
                obsView.Add(vm);
            }

            // The placeholder has type None and no advice date, so its row shows None, "No
            // scenarios available" and an empty date.
            if (scenarios.Count == 0)
            {
                var scenario = new Scenario(party)
                {
                    ScenarioType = ScenarioTypes.None,
                    Description = "No scenarios available",
                    AdviceDate = null,
                    ReferenceNumber = "None"
                };

                ScenarioViewModel vm = new ScenarioViewModel(scenario, party.FullName);
                obsView.Add(vm);
                // SelectScenario must be assigned before AddParty runs, because it is invoked here
                // without a null check.
                SelectScenario(scenario);
            }

        }

        public override void Deactivate()
        {
            base.Deactivate();
        }

        public void ClearParties()
        {
            obsView.Clear();
        }

        private void gvScenario_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Rows that carry no ScenarioViewModel give null here, and the handler then selects
            // nothing.
            ScenarioViewModel vm = gvScenario.GetRow(e.FocusedRowHandle) as ScenarioViewModel;
            if (vm == null)
                return;

            SelectScenario(vm.Scenario);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// GroupCount 1 with the ascending FullName sort makes the Client column the group column.
        /// Groups expand automatically and cells can't be edited.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            gcScenarios = new ExGridControl();
            gvScenario = new ExGridView();
            colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            colScenarioType = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            colAdviceDate = new DevExpress.XtraGrid.Columns.GridColumn();
            cmbClient = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)obsView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eepView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gcScenarios).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvScenario).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbClient).BeginInit();
            SuspendLayout();
            // 
            // obsView
            // 
            obsView.AllowNew = false;
            obsView.DataSource = typeof(ScenarioViewModel);
            // 
            // gcScenarios
            // 
            gcScenarios.DataSource = obsView;
            gcScenarios.Dock = System.Windows.Forms.DockStyle.Fill;
            gcScenarios.Location = new System.Drawing.Point(0, 0);
            gcScenarios.MainView = gvScenario;
            gcScenarios.Name = "gcScenarios";
            gcScenarios.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { cmbClient });
            gcScenarios.ShowOnlyPredefinedDetails = true;
            gcScenarios.Size = new System.Drawing.Size(503, 278);
            gcScenarios.TabIndex = 5;
            gcScenarios.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvScenario });
            // 
            // gvScenario
            // 
            gvScenario.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gvScenario.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colFullName,
                colScenarioType,
                colDescription,
                colAdviceDate });
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            gvScenario.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] { styleFormatCondition1 });
            gvScenario.GridControl = gcScenarios;
            gvScenario.GroupCount = 1;
            gvScenario.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.None, "", null, "") });
            gvScenario.Name = "gvScenario";
            gvScenario.OptionsBehavior.AutoExpandAllGroups = true;
            gvScenario.OptionsBehavior.Editable = false;
            gvScenario.OptionsBehavior.ReadOnly = true;
            gvScenario.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvScenario.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            gvScenario.OptionsView.ShowAutoFilterRow = true;
            gvScenario.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gvScenario.OptionsView.ShowGroupPanel = false;
            gvScenario.OptionsView.ShowIndicator = false;
            gvScenario.OptionsView.ShowVertLines = false;
            gvScenario.SkipEnhancedErrorInfo = true;
            gvScenario.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colFullName, DevExpress.Data.ColumnSortOrder.Ascending) });
            gvScenario.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvScenario_FocusedRowChanged);
            // 
            // colFullName
            // 
            colFullName.Caption = "Client";
            colFullName.FieldName = "FullName";
            colFullName.Name = "colFullName";
            colFullName.OptionsColumn.AllowEdit = false;
            colFullName.OptionsColumn.AllowFocus = false;
            // 
            // colScenarioType
            // 
            colScenarioType.Caption = "Scenario Type";
            colScenarioType.FieldName = "ScenarioType";
            colScenarioType.Name = "colScenarioType";
            colScenarioType.OptionsColumn.AllowEdit = false;
            colScenarioType.Visible = true;
            colScenarioType.VisibleIndex = 0;
            // 
            // colDescription
            // 
            colDescription.Caption = "Description";
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            colDescription.Visible = true;
            colDescription.VisibleIndex = 1;
            // 
            // colAdviceDate
            // 
            colAdviceDate.Caption = "Date";
            colAdviceDate.FieldName = "AdviceDate";
            colAdviceDate.Name = "colAdviceDate";
            colAdviceDate.OptionsColumn.AllowEdit = false;
            colAdviceDate.Visible = true;
            colAdviceDate.VisibleIndex = 2;
            // 
            // cmbClient
            // 
            cmbClient.AutoHeight = false;
            cmbClient.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbClient.HideSelection = false;
            cmbClient.Name = "cmbClient";
            cmbClient.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            cmbClient.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ScenarioSelectView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gcScenarios);
            Name = "ScenarioSelectView";
            Size = new System.Drawing.Size(503, 278);
            ((System.ComponentModel.ISupportInitialize)obsView).EndInit();
            ((System.ComponentModel.ISupportInitialize)eepView).EndInit();
            ((System.ComponentModel.ISupportInitialize)gcScenarios).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvScenario).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbClient).EndInit();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Pairs a Scenario with the owning party's name and exposes the string properties that the
    /// grid columns bind to by field name.
    /// </summary>
    public class ScenarioViewModel
    {
        public ScenarioViewModel(Scenario scenario, string fullName)
        {
            FullName = fullName;
            Scenario = scenario;
        }

        public string FullName { get; private set; }

        /// <summary>
        /// Any value outside the four listed types shows as an empty string.
        /// </summary>
        public string ScenarioType
        {
            get
            {
                switch (Scenario.ScenarioType)
                {
                    case ScenarioTypes.None:
                        return "None";
                    case ScenarioTypes.Risk:
                        return "Risk";
                    case ScenarioTypes.Savings:
                        return "Savings";
                    case ScenarioTypes.Retirement:
                        return "Retirement";
                    default:
                        return string.Empty;
                }
            }
        }

        public string Description { get { return Scenario.Description; } }

        /// <summary>
        /// Uses the fixed yyyy-MM-dd pattern. A null date shows as an empty cell.
        /// </summary>
        public string AdviceDate { get { return Scenario.AdviceDate == null ? "" : Scenario.AdviceDate.Value.ToString("yyyy-MM-dd"); } }

        public Scenario Scenario { get; private set; }
    }
}
