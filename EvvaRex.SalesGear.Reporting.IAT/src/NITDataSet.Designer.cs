// The typed DataSet over the NIT database (Access, read through OleDb): the rationales with their
// descriptions and options, in the form the typed-DataSet generator writes them.
namespace EvvaRex.SalesGear.Reporting.IAT {
    using System;
    using System.Data;
    
    public partial class NITDataSet : DataSet {
        
        public NITDataSet() {
            this.DataSetName = "NITDataSet";
            this.Rationale = new RationaleDataTable();
            this.RationaleOption = new RationaleOptionDataTable();
            this.Tables.Add(this.Rationale);
            this.Tables.Add(this.RationaleOption);
        }
        
        public RationaleDataTable Rationale { get; private set; }
        
        public RationaleOptionDataTable RationaleOption { get; private set; }
        
        public partial class RationaleDataTable : DataTable {
            
            internal RationaleDataTable() : base("Rationale") {
                this.RationaleIDColumn = this.Columns.Add("RationaleID", typeof(int));
                this.DescriptionColumn = this.Columns.Add("Description", typeof(string));
                this.Description_AfrColumn = this.Columns.Add("Description_Afr", typeof(string));
                this.PrimaryKey = new DataColumn[] { this.RationaleIDColumn };
            }
            
            public DataColumn RationaleIDColumn { get; private set; }
            
            public DataColumn DescriptionColumn { get; private set; }
            
            public DataColumn Description_AfrColumn { get; private set; }
            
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
                this.PrimaryKey = new DataColumn[] { this.RationaleIDColumn, this.OptionIDColumn };
            }
            
            public DataColumn RationaleIDColumn { get; private set; }
            
            public DataColumn OptionIDColumn { get; private set; }
            
            public DataColumn NameColumn { get; private set; }
            
            public DataColumn Name_AfrColumn { get; private set; }
            
            protected override Type GetRowType() {
                return typeof(RationaleOptionRow);
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new RationaleOptionRow(builder);
            }
        }
        
        public partial class RationaleRow : DataRow {
            
            private RationaleDataTable tableRationale;
            
            internal RationaleRow(DataRowBuilder rb) : base(rb) {
                this.tableRationale = ((RationaleDataTable)(this.Table));
            }
            
            public string Description {
                get { return ((string)(this[this.tableRationale.DescriptionColumn])); }
            }
            
            public string Description_Afr {
                get { return ((string)(this[this.tableRationale.Description_AfrColumn])); }
            }
            
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableRationale.DescriptionColumn);
            }
            
            public bool IsDescription_AfrNull() {
                return this.IsNull(this.tableRationale.Description_AfrColumn);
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
            
            public bool IsNameNull() {
                return this.IsNull(this.tableRationaleOption.NameColumn);
            }
            
            public bool IsName_AfrNull() {
                return this.IsNull(this.tableRationaleOption.Name_AfrColumn);
            }
        }
    }
}

namespace EvvaRex.SalesGear.Reporting.IAT.NITDataSetTableAdapters {
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    
    /// <summary>
    /// What the two generated adapters share: an OleDb connection on the NIT database and one SELECT that
    /// fills the table.
    /// </summary>
    public abstract class NITTableAdapter<TTable> : Component where TTable : DataTable {
        
        private OleDbConnection _connection;
        
        private readonly string _selectCommandText;
        
        protected NITTableAdapter(string selectCommandText) {
            this._selectCommandText = selectCommandText;
        }
        
        internal OleDbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this._connection = new OleDbConnection(string.Format(global::EvvaRex.SalesGear.Reporting.IAT.Properties.Settings.Default.NITConnectionString, System.IO.Directory.GetCurrentDirectory()));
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
    
    public class RationaleTableAdapter : NITTableAdapter<NITDataSet.RationaleDataTable> {
        public RationaleTableAdapter() : base("SELECT RationaleID, Description, Description_Afr FROM Rationale") {
        }
    }
    
    public class RationaleOptionTableAdapter : NITTableAdapter<NITDataSet.RationaleOptionDataTable> {
        public RationaleOptionTableAdapter() : base("SELECT RationaleID, OptionID, Name, Name_Afr FROM RationaleOption") {
        }
    }
}
