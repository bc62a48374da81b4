// The typed DataSet over the Packages lookup database (Access, read through OleDb): the cover groups, their
// benefit names, and the rationales with their options, in the form the typed-DataSet generator writes them.
namespace EvvaRex.SalesGear.Reporting.RAT {
    using System;
    using System.Data;
    
    public partial class PackagesDataSet : DataSet {
        
        public PackagesDataSet() {
            this.DataSetName = "PackagesDataSet";
            this.CoverGroup = new CoverGroupDataTable();
            this.BenefitName = new BenefitNameDataTable();
            this.Rationale = new RationaleDataTable();
            this.RationaleOption = new RationaleOptionDataTable();
            this.Tables.Add(this.CoverGroup);
            this.Tables.Add(this.BenefitName);
            this.Tables.Add(this.Rationale);
            this.Tables.Add(this.RationaleOption);
            this.Relations.Add("FK_CoverGroup_BenefitName", this.CoverGroup.CoverGroupIDColumn, this.BenefitName.CoverGroupIDColumn, false);
            this.Relations.Add("FK_Rationale_RationaleOption", this.Rationale.RationaleIDColumn, this.RationaleOption.RationaleIDColumn, false);
        }
        
        public CoverGroupDataTable CoverGroup { get; private set; }
        
        public BenefitNameDataTable BenefitName { get; private set; }
        
        public RationaleDataTable Rationale { get; private set; }
        
        public RationaleOptionDataTable RationaleOption { get; private set; }
        
        public partial class CoverGroupDataTable : DataTable {
            
            internal CoverGroupDataTable() : base("CoverGroup") {
                this.CoverGroupIDColumn = this.Columns.Add("CoverGroupID", typeof(int));
                this.CoverGroupNameColumn = this.Columns.Add("CoverGroupName", typeof(string));
                this.CoverGroupName_AfrColumn = this.Columns.Add("CoverGroupName_Afr", typeof(string));
                this.PrimaryKey = new DataColumn[] { this.CoverGroupIDColumn };
            }
            
            public DataColumn CoverGroupIDColumn { get; private set; }
            
            public DataColumn CoverGroupNameColumn { get; private set; }
            
            public DataColumn CoverGroupName_AfrColumn { get; private set; }
            
            protected override Type GetRowType() {
                return typeof(CoverGroupRow);
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new CoverGroupRow(builder);
            }
        }
        
        public partial class BenefitNameDataTable : DataTable {
            
            internal BenefitNameDataTable() : base("BenefitName") {
                this.ProductCodeColumn = this.Columns.Add("ProductCode", typeof(string));
                this.CoverGroupIDColumn = this.Columns.Add("CoverGroupID", typeof(int));
                this.NameColumn = this.Columns.Add("Name", typeof(string));
                this.Name_AfrColumn = this.Columns.Add("Name_Afr", typeof(string));
                this.PrimaryKey = new DataColumn[] { this.ProductCodeColumn };
            }
            
            public DataColumn ProductCodeColumn { get; private set; }
            
            public DataColumn CoverGroupIDColumn { get; private set; }
            
            public DataColumn NameColumn { get; private set; }
            
            public DataColumn Name_AfrColumn { get; private set; }
            
            protected override Type GetRowType() {
                return typeof(BenefitNameRow);
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new BenefitNameRow(builder);
            }
        }
        
        public partial class RationaleDataTable : DataTable {
            
            internal RationaleDataTable() : base("Rationale") {
                this.RationaleIDColumn = this.Columns.Add("RationaleID", typeof(int));
                this.CoverGroupIDColumn = this.Columns.Add("CoverGroupID", typeof(int));
                this.PrimaryKey = new DataColumn[] { this.RationaleIDColumn };
            }
            
            public DataColumn RationaleIDColumn { get; private set; }
            
            public DataColumn CoverGroupIDColumn { get; private set; }
            
            protected override Type GetRowType() {
                return typeof(RationaleRow);
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new RationaleRow(builder);
            }
        }
        
        public partial class RationaleOptionDataTable : DataTable {
            
            internal RationaleOptionDataTable() : base("RationaleOption") {
                this.RationaleIDColumn = this.Columns.Add("RationaleID", typeof(int));
                this.OptionIDColumn = this.Columns.Add("OptionID", typeof(int));
                this.NameColumn = this.Columns.Add("Name", typeof(string));
                this.Name_AfrColumn = this.Columns.Add("Name_Afr", typeof(string));
                this.MarketingTextColumn = this.Columns.Add("MarketingText", typeof(string));
                this.MarketingText_AfrColumn = this.Columns.Add("MarketingText_Afr", typeof(string));
                this.PrimaryKey = new DataColumn[] { this.RationaleIDColumn, this.OptionIDColumn };
            }
            
            public DataColumn RationaleIDColumn { get; private set; }
            
            public DataColumn OptionIDColumn { get; private set; }
            
            public DataColumn NameColumn { get; private set; }
            
            public DataColumn Name_AfrColumn { get; private set; }
            
            public DataColumn MarketingTextColumn { get; private set; }
            
            public DataColumn MarketingText_AfrColumn { get; private set; }
            
            public RationaleOptionRow FindByRationaleIDOptionID(int RationaleID, int OptionID) {
                return ((RationaleOptionRow)(this.Rows.Find(new object[] { RationaleID, OptionID })));
            }
            
            protected override Type GetRowType() {
                return typeof(RationaleOptionRow);
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new RationaleOptionRow(builder);
            }
        }
        
        public partial class CoverGroupRow : DataRow {
            
            private CoverGroupDataTable tableCoverGroup;
            
            internal CoverGroupRow(DataRowBuilder rb) : base(rb) {
                this.tableCoverGroup = ((CoverGroupDataTable)(this.Table));
            }
            
            public int CoverGroupID {
                get { return ((int)(this[this.tableCoverGroup.CoverGroupIDColumn])); }
            }
            
            public string CoverGroupName {
                get { return ((string)(this[this.tableCoverGroup.CoverGroupNameColumn])); }
            }
            
            public string CoverGroupName_Afr {
                get { return ((string)(this[this.tableCoverGroup.CoverGroupName_AfrColumn])); }
            }
            
            public bool IsCoverGroupNameNull() {
                return this.IsNull(this.tableCoverGroup.CoverGroupNameColumn);
            }
            
            public bool IsCoverGroupName_AfrNull() {
                return this.IsNull(this.tableCoverGroup.CoverGroupName_AfrColumn);
            }
            
            public BenefitNameRow[] GetBenefitNameRows() {
                return ((BenefitNameRow[])(this.GetChildRows(this.Table.ChildRelations["FK_CoverGroup_BenefitName"])));
            }
        }
        
        public partial class BenefitNameRow : DataRow {
            
            private BenefitNameDataTable tableBenefitName;
            
            internal BenefitNameRow(DataRowBuilder rb) : base(rb) {
                this.tableBenefitName = ((BenefitNameDataTable)(this.Table));
            }
            
            public string ProductCode {
                get { return ((string)(this[this.tableBenefitName.ProductCodeColumn])); }
            }
            
            public string Name {
                get { return ((string)(this[this.tableBenefitName.NameColumn])); }
            }
            
            public string Name_Afr {
                get { return ((string)(this[this.tableBenefitName.Name_AfrColumn])); }
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableBenefitName.NameColumn);
            }
            
            public bool IsName_AfrNull() {
                return this.IsNull(this.tableBenefitName.Name_AfrColumn);
            }
        }
        
        public partial class RationaleRow : DataRow {
            
            private RationaleDataTable tableRationale;
            
            internal RationaleRow(DataRowBuilder rb) : base(rb) {
                this.tableRationale = ((RationaleDataTable)(this.Table));
            }
            
            public int CoverGroupID {
                get { return ((int)(this[this.tableRationale.CoverGroupIDColumn])); }
            }
            
            public bool IsCoverGroupIDNull() {
                return this.IsNull(this.tableRationale.CoverGroupIDColumn);
            }
            
            public RationaleOptionRow[] GetRationaleOptionRows() {
                return ((RationaleOptionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Rationale_RationaleOption"])));
            }
        }
        
        public partial class RationaleOptionRow : DataRow {
            
            private RationaleOptionDataTable tableRationaleOption;
            
            internal RationaleOptionRow(DataRowBuilder rb) : base(rb) {
                this.tableRationaleOption = ((RationaleOptionDataTable)(this.Table));
            }
            
            public string Name {
                get { return ((string)(this[this.tableRationaleOption.NameColumn])); }
            }
            
            public string Name_Afr {
                get { return ((string)(this[this.tableRationaleOption.Name_AfrColumn])); }
            }
            
            public string MarketingText {
                get { return ((string)(this[this.tableRationaleOption.MarketingTextColumn])); }
            }
            
            public string MarketingText_Afr {
                get { return ((string)(this[this.tableRationaleOption.MarketingText_AfrColumn])); }
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableRationaleOption.NameColumn);
            }
            
            public bool IsName_AfrNull() {
                return this.IsNull(this.tableRationaleOption.Name_AfrColumn);
            }
            
            public bool IsMarketingTextNull() {
                return this.IsNull(this.tableRationaleOption.MarketingTextColumn);
            }
            
            public bool IsMarketingText_AfrNull() {
                return this.IsNull(this.tableRationaleOption.MarketingText_AfrColumn);
            }
        }
    }
}

namespace EvvaRex.SalesGear.Reporting.RAT.PackagesDataSetTableAdapters {
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    
    /// <summary>
    /// What the four generated adapters share: an OleDb connection on the Packages database and one SELECT
    /// that fills the table.
    /// </summary>
    public abstract class PackagesTableAdapter<TTable> : Component where TTable : DataTable {
        
        private OleDbConnection _connection;
        
        private readonly string _selectCommandText;
        
        protected PackagesTableAdapter(string selectCommandText) {
            this._selectCommandText = selectCommandText;
        }
        
        internal OleDbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this._connection = new OleDbConnection(global::EvvaRex.SalesGear.Reporting.RAT.Properties.Settings.Default.PackagesConnectionString);
                }
                return this._connection;
            }
        }
        
        public virtual int Fill(TTable dataTable) {
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(new OleDbCommand(this._selectCommandText, this.Connection))) {
                dataTable.Clear();
                return adapter.Fill(dataTable);
            }
        }
    }
    
    public class CoverGroupTableAdapter : PackagesTableAdapter<PackagesDataSet.CoverGroupDataTable> {
        public CoverGroupTableAdapter() : base("SELECT CoverGroupID, CoverGroupName, CoverGroupName_Afr FROM CoverGroup") {
        }
    }
    
    public class BenefitNameTableAdapter : PackagesTableAdapter<PackagesDataSet.BenefitNameDataTable> {
        public BenefitNameTableAdapter() : base("SELECT ProductCode, CoverGroupID, Name, Name_Afr FROM BenefitName") {
        }
    }
    
    public class RationaleTableAdapter : PackagesTableAdapter<PackagesDataSet.RationaleDataTable> {
        public RationaleTableAdapter() : base("SELECT RationaleID, CoverGroupID FROM Rationale") {
        }
    }
    
    public class RationaleOptionTableAdapter : PackagesTableAdapter<PackagesDataSet.RationaleOptionDataTable> {
        public RationaleOptionTableAdapter() : base("SELECT RationaleID, OptionID, Name, Name_Afr, MarketingText, MarketingText_Afr FROM RationaleOption") {
        }
    }
}
