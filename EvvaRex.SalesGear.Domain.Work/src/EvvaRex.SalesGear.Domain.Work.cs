/*
 * Defines the work-item domain: entities that hold parties, intermediaries, reports, archives,
 * contracts and advice, plus blobs that store text or files as Deflate-compressed bytes. WorkItem
 * builds contracts through the IoC container and adds products to the first matching contract that
 * accepts them, creating a contract when none does. Report, WorkItem and the legacy items keep
 * their payloads in DataBlob, whose Data array is the only stored form, and decompress it again on
 * each read. WorkItemCanDeleteParty queries the work-item repository for items linked to a party,
 * and ProductRole dates a role from its parent product.
 */
namespace EvvaRex.SalesGear.Domain.Work
{
    using System;
    using NHibernate.Criterion;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Core.Data;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using Properties;

    public class WorkItemCanDeleteParty : ICanDeleteParty
    {
        private readonly IRepository<BaseWorkItem, Guid> _repository;

        public WorkItemCanDeleteParty(IRepository<BaseWorkItem, Guid> repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Joins each work item's Parties association and filters on the party's Id. A null or
        /// empty result means no item refers to the party, so it returns true; one match is enough
        /// for false.
        /// </summary>
        public bool CanDelete(PartyCore party)
        {
            var criteria = _repository.CreateCriteria();
            criteria.CreateCriteria("Parties").Add(Restrictions.Eq("Id", party.Id));
            var returnWorkItems = _repository.GetByCriteria(criteria);
            return returnWorkItems == null || returnWorkItems.Count == 0;
        }

        /// <summary>
        /// Text shown when CanDelete returns false.
        /// </summary>
        public string Message
        {
            get { return Resources.PartyHasWorkItems; }
        }
    }
}
namespace EvvaRex.SalesGear.Domain.Work.Roles
{
    using System;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Products;

    [AllowParent]
    public class ProductRole : Role
    {
        /// <summary>
        /// The role starts at the parent product's earliest agreement date of entry; with no parent
        /// Product it has no start date.
        /// </summary>
        protected override DateTime? GetStartDate()
        {
            var product = GetParent<Product>();
            if (product != null)
                return product.MinimumAgreementDateOfEntry();
            return null;
        }
    }
}
namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using Advice;
    using Info;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party;
    using Contracts;
    using Contracts.Info;
    using Products;
    using Products.Info;
    using Roles;
    using Newtonsoft.Json;

    [AllowParent]
    public abstract class BaseWorkItem : Entity<Guid>
    {
        private CategoryInfo _category;
        private string _description;
        private IEntityCollection<Report> _reports;
        private IEntityCollection<ArchiveData> _archives;
        private IEntityCollection<PartyCore> _parties;
        private IEntityCollection<Intermediary.Intermediary> _intermediaries;
        private Intermediary.Intermediary _primaryIntermediary;
        private DateTime? _saveDate;
        private DateTime? _validityDate;

        public abstract string DefaultExportExtension { get; }

        public virtual string FreezeCode { get; set; }
        public virtual string VersionNumber { get; set; }

        private int _workNumber;
        private EventHandler _closing;
        private bool _canLoad;

        /// <summary>
        /// All four conditions must hold. With the flag set to true but no Category, or with State
        /// equal to ItemStates.ReadOnly, this reads false, so setting true does not guarantee
        /// reading true.
        /// </summary>
        public virtual bool CanLoad
        {
            get { return _canLoad && _category != null && _category.CanLoad && State != ItemStates.ReadOnly; }
            set { _canLoad = value; }
        }

        public virtual ItemState State { get; set; }

        public virtual event EventHandler Closing
        {
            add { _closing += value; }
            remove { _closing -= value; }
        }

        /// <summary>
        /// Raises Closing for the current subscribers; with none attached it does nothing.
        /// </summary>
        public virtual void Close()
        {
            if (_closing != null)
                _closing(this, EventArgs.Empty);
        }

        [SkipIsValid]
        public virtual IEntityCollection<PartyCore> Parties
        {
            get { return GetValue(ref _parties); }
            set { SetValue(ref _parties, value); }
        }

        [SkipIsValid]
        public virtual IEntityCollection<Intermediary.Intermediary> Intermediaries
        {
            get { return GetValue(ref _intermediaries); }
            set { SetValue(ref _intermediaries, value); }
        }

        [SkipIsValid]
        public virtual PartyCore PrimaryParty { get; set; }

        [JsonIgnore]
        public virtual IEntityCollection<Report> Reports
        {
            get { return GetValue(ref _reports); }
            set { SetValue(ref _reports, value); }
        }

        public virtual IEntityCollection<ArchiveData> Archives
        {
            get { return GetValue(ref _archives); }
            set { SetValue(ref _archives, value); }
        }

        [Extra("FullName")]
        public virtual string Description
        {
            get { return _description; }
            set { SetValue(ref _description, value); }
        }

        public virtual int WorkNumber
        {
            get { return _workNumber; }
            set { SetValue(ref _workNumber, value); }
        }

        public virtual Intermediary.Intermediary PrimaryIntermediary
        {
            get { return _primaryIntermediary; }
            set { SetValue(ref _primaryIntermediary, value); }
        }

        public virtual CategoryInfo Category
        {
            get { return _category; }
            set { SetValue(ref _category, value); }
        }

        public virtual DateTime? SaveDate
        {
            get { return _saveDate; }
            set { SetValue(ref _saveDate, value); }
        }

        public virtual DateTime? ValidityDate
        {
            get { return _validityDate; }
            set { SetValue(ref _validityDate, value); }
        }

        /// <summary>
        /// Sets the key back to Guid.Empty; the entity keeps every other value.
        /// </summary>
        public virtual void ResetId()
        {
            Id = Guid.Empty;
        }

        // The collections are made on the first read of their property, so the methods below go through it.
        public virtual void ClearReports()
        {
            Reports.Clear();
        }

        public virtual void ClearParties()
        {
            Parties.Clear();
        }

        public virtual void ClearIntermediaries()
        {
            Intermediaries.Clear();
        }

        /// <summary>
        /// The data text goes through DataBlob.AsString, so it is stored compressed, and null or
        /// empty data leaves the blob's bytes null.
        /// </summary>
        public virtual void AddReport(string description, ReportType type, string data)
        {
            var report = new Report
                             {
                                 Description = description,
                                 Type = type,
                                 Data = {AsString = data}
                             };

            Reports.Add(report);
        }

        /// <summary>
        /// A party already in the collection is skipped, so repeated calls add it once. The add
        /// goes to the field that the Parties read has just filled.
        /// </summary>
        public virtual void AddParty(PartyCore party)
        {
            if (Parties.IndexOf(party) < 0)
                _parties.Add(party);
        }

        /// <summary>
        /// Same duplicate check as AddParty: an intermediary found by IndexOf is not added again.
        /// </summary>
        public virtual void AddIntermediary(Intermediary.Intermediary intermediary)
        {
            if (Intermediaries.IndexOf(intermediary) < 0)
                _intermediaries.Add(intermediary);
        }

        /// <summary>
        /// string.Format writes a null Category as empty text: with no category and Description
        /// "Loan" this gives " [Loan]".
        /// </summary>
        public virtual string FullName
        {
            get { return string.Format("{0} [{1}]", Category, Description); }
        }

        /// <summary>
        /// With a category this gives "Category - Description"; without one only the description,
        /// which may be null.
        /// </summary>
        public override string ToString()
        {
            if (Category != null)
                return Category + " - " + Description;
            return Description;
        }
    }

    /// <summary>
    /// Records the send state of a work item: when it was queued, when it was sent and any error
    /// text.
    /// </summary>
    public class Submission : Entity<Guid>
    {
        public virtual SubmissionState State { get; set; }

        public virtual DateTime? QueuedDate { get; set; }

        public virtual DateTime? SentDate { get; set; }

        public virtual string ErrorMessage { get; set; }

        public virtual BaseWorkItem WorkItem { get; set; }
        
        public Submission()
        {

        }
    }
}
namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using Advice;
    using Info;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
    using EvvaRex.SalesGear.Domain.Work.Products;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using Newtonsoft.Json;
    using Unity;

    /// <summary>
    /// Only Data is opted into JSON, so a serialized blob carries the compressed bytes and none of
    /// the decompressing views.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DataBlob : Entity<Guid>
    {
        private const int BufSize = 1024;

        [JsonProperty]
        public virtual byte[] Data { get; set; }

        /// <summary>
        /// Reads the stream from AsStream in 1024-byte chunks into a new array, so each read
        /// decompresses the full payload again. No stored bytes gives null. The setter compresses
        /// the given bytes through the AsStream setter.
        /// </summary>
        public virtual byte[] UncompressData
        {
            get
            {
                var ms = new MemoryStream();
                var stream = AsStream;
                if (stream == null) return null;

                var buf = new byte[BufSize];
                int ct;
                while ((ct = stream.Read(buf, 0, BufSize)) > 0)
                    ms.Write(buf, 0, ct);
                return ms.ToArray();
            }
            set { AsStream = new MemoryStream(value); }
        }

        /// <summary>
        /// Hashes on Id alone, so two unsaved blobs that both hold Guid.Empty share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// FileMode.Create makes or truncates the file before the null check, so a blob without
        /// data leaves an empty file at the path.
        /// </summary>
        public virtual void SaveToFile(string path)
        {
            using (var fileStream = new FileStream(path, FileMode.Create))
            {
                if (Data == null) return;

                var stream = new MemoryStream(Data);
                // Data holds raw Deflate bytes, so it is inflated here while being copied to the
                // file.
                var zipStream = new DeflateStream(stream, CompressionMode.Decompress);

                var buf = new byte[BufSize];
                int ct;
                while ((ct = zipStream.Read(buf, 0, BufSize)) > 0)
                    fileStream.Write(buf, 0, ct);
                fileStream.Flush();
                fileStream.Close();
            }
        }

        /// <summary>
        /// Reads the whole file through the AsStream setter, so the file's bytes are stored
        /// compressed in Data.
        /// </summary>
        public virtual void LoadFromFile(string path)
        {
            using (var fileStream = new FileStream(path, FileMode.Open))
            {
                AsStream = fileStream;
                fileStream.Close();
            }
        }

        /// <summary>
        /// Each read wraps a fresh MemoryStream over Data in a decompressing DeflateStream; the
        /// caller owns that stream and should dispose it. Null when there is no data.
        /// </summary>
        public virtual Stream AsStream
        {
            get
            {
                if (Data == null) return null;

                var stream = new MemoryStream(Data);
                var zipStream = new DeflateStream(stream, CompressionMode.Decompress);
                return zipStream;
            }
            set
            {
                using (var dataStream = new MemoryStream())
                {
                    // The DeflateStream writes its last block only when disposed, so ToArray runs
                    // after this inner using closes. MemoryStream.ToArray still works once the
                    // stream is closed.
                    using (var stream = new DeflateStream(dataStream, CompressionMode.Compress))
                    {
                        var buf = new byte[BufSize];
                        int ct;
                        // Copies from the stream's current position to its end; the value is
                        // neither rewound nor closed here.
                        while ((ct = value.Read(buf, 0, BufSize)) > 0)
                            stream.Write(buf, 0, ct);
                        stream.Flush();
                    }
                    Data = dataStream.ToArray();
                }
            }
        }

        [Editor(typeof(MultilineStringEditor), typeof (UITypeEditor))]
        public virtual string AsString
        {
            get
            {
                // A blob without data reads as empty text, so a null or empty string written to
                // the setter reads back as "".
                if (Data == null) return string.Empty;

                var stream = new MemoryStream(Data);
                using (var zipStream = new DeflateStream(stream, CompressionMode.Decompress))
                {
                    // StreamReader defaults to UTF-8 and detects a byte-order mark, which matches
                    // the setter's default UTF-8 StreamWriter.
                    var reader = new StreamReader(zipStream);
                    return reader.ReadToEnd();
                }
            }
            set
            {
                // Null or empty text clears Data instead of storing a compressed empty payload.
                if (!string.IsNullOrEmpty(value))
                {
                    using (var dataStream = new MemoryStream())
                    {
                        using (var stream = new DeflateStream(dataStream, CompressionMode.Compress))
                        {
                            var writer = new StreamWriter(stream);
                            writer.Write(value);
                            writer.Flush();
                        }
                        Data = dataStream.ToArray();
                    }
                }
                else
                    Data = null;
            }
        }
    }

    /// <summary>
    /// Item whose payload lives in one DataBlob; the getter creates an empty blob on first read, so
    /// Data is never null to callers.
    /// </summary>
    public abstract class LegacyWorkItem : BaseWorkItem
    {
        private DataBlob _data;

        [SkipIsValid, ResetId]
        public virtual DataBlob Data
        {
            get
            {
                if (_data == null)
                    _data = new DataBlob();
                return _data;
            }
            set { _data = value; }
        }
    }

    public class RecordOfAdvice : Entity<Guid>
    {
        private IList<Role> _roles;

        public virtual IList<Role> Roles
        {
            get { return _roles; }
            set { SetValue(ref _roles, value); }
        }
    }

    /// <summary>
    /// Item holding contracts, proposed contracts and advice, with its XML kept compressed in a
    /// DataBlob.
    /// </summary>
    public class WorkItem : BaseWorkItem
    {


        private IEntityCollection<Contract> _contracts;
        private IEntityCollection<Contract> _proposedContracts;
        private DataBlob _data;
        private IEntityCollection<AdviceItem> _advice;

        public virtual string ProposalNo { get; set; }

        [ResetId]
        public virtual DataBlob Data
        {
            // Reading Data creates an empty blob when none is set, so Xml below can always be read
            // and written.
            get { return _data ?? (_data = new DataBlob()); }
            set { _data = value; }
        }

       

        #region Xml

        [JsonIgnore, Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public virtual string Xml
        {
            // Reading or writing Xml goes through the blob's AsString, so the text is compressed
            // on write and decompressed on each read.
            get { return Data.AsString; }
            set { Data.AsString = value; }
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        [JsonIgnore]
        public override string DefaultExportExtension { get { return ".fo"; } }

        [SkipIsValid]
        public virtual IEntityCollection<Contract> ProposedContracts
        {
            get { return GetValue(ref _proposedContracts); }
            set { SetValue(ref _proposedContracts, value); }
        }

        public virtual IEntityCollection<Contract> Contracts
        {
            get { return GetValue(ref _contracts); }
            set { SetValue(ref _contracts, value); }
        }

        // The first of AdviceCollection, which a JSON copy carries: written again here, the item's collections
        // would be written as references the reader can't follow.
        [JsonIgnore]
        public virtual AdviceItem Advice
        {
            get { return _advice != null && _advice.Count > 0 ? _advice[0] : null; }
        }

        public virtual IEntityCollection<AdviceItem> AdviceCollection
        {
            get { return GetValue(ref _advice); }
            set { SetValue(ref _advice, value); }
        }

        /// <summary>
        /// The contract type is looked up by the name contractInfo.Type.ToString(); if the
        /// container returns null, null is returned unchanged. The contract is not added to
        /// Contracts here: AddContract does that.
        /// </summary>
        public virtual Contract CreateContract(ContractInfo contractInfo)
        {
            Contract contract = IocContainer.Resolve<Contract>(contractInfo.Type.ToString());
            if(contract != null)
            {
                // "B" gives the GUID in braces, for example
                // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                contract.UniqueId = Guid.NewGuid().ToString("B");
                // Numbers from the current count: with two contracts present the new one is named
                // "3".
                contract.Name = (Contracts.Count + 1).ToString();
                contract.Info = contractInfo;
                // Runs after Info is set, so the contract's defaults can read both its info and
                // this work item.
                contract.Defaults(this);
            }
            return contract;
        }

        /// <summary>
        /// Accepts every product here; AddProduct checks it first, so an override can refuse a
        /// product and make AddProduct return null.
        /// </summary>
        public virtual bool CanAddProduct(BrandInfo brandInfo, ProductInfo productInfo)
        {
            return true;
        }

        public virtual Product AddProduct(BrandInfo brandInfo, ProductInfo productInfo)
        {
            if (!CanAddProduct(brandInfo, productInfo))
                return null;
            ContractInfo contractInfo = brandInfo.GetContractForProduct(productInfo);
            // Candidates are existing contracts whose Info equals, by ==, the contract info the
            // brand gives for this product.
            IEnumerable<Contract> sameContracts = from contract in Contracts where contract.Info == contractInfo select contract;
            // The first candidate that accepts the product gets it; when none accepts, a new
            // contract is created and added to Contracts.
            Contract thisContract = sameContracts.FirstOrDefault(cntr => cntr.CanAddProduct(productInfo)) ??
                                    AddContract(contractInfo);
            return thisContract.AddProduct(productInfo);
        }

        public virtual Contract AddContract(ContractInfo contractInfo)
        {
            Contract contract = CreateContract(contractInfo);
            if (contract != null)
                Contracts.Add(contract);
            return contract;
        }

        /// <summary>
        /// Same as AddContract, and also stores the given advice contract id on the new contract.
        /// </summary>
        public virtual Contract AddContract(ContractInfo contractInfo, int adviceContractId)
        {
            Contract contract = AddContract(contractInfo);
            if (contract != null)
                contract.AdviceContractId = adviceContractId;
            return contract;
        }


        #endregion
        #region Dispose

        /// <summary>
        /// Disposes the first advice item only when called with disposing true, before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Advice != null)
                ((IDisposable)Advice).Dispose();
            base.Dispose(disposing);
        }

        #endregion
        #region Rules


        /// <summary>
        /// One line per contract name, each ending in a newline; with no contracts the result is
        /// "".
        /// </summary>
        public virtual string ContractNames()
        {
            var sb = new StringBuilder();
            foreach (Contract cnt in Contracts)
            {
                sb.AppendLine(cnt.Name);
            }
            return sb.ToString();
        }

        #region RuleAtLeastOneContract

        /// <summary>
        /// Broken when no contract has Included set, which is also the case for an empty Contracts
        /// collection. Example: three contracts, none included, give Status.Broken with the
        /// resource message and titles; one included among them gives Status.Kept.
        /// </summary>
        [CollectionRule("Contracts", "Included")]
        public virtual void RuleAtLeastOneContract(Contract sender, Rule e)
        {
            bool atLeastOneIncluded = false;
            foreach (Contract cntr in Contracts)
            {
                if (cntr.Included)
                {
                    atLeastOneIncluded = true;
                }
            }

            if (!atLeastOneIncluded)
            {
                e.Message = Properties.Resources.prod_OneContractIncluded;
                e.GroupTitle = Properties.Resources.cntr_Heading;
                e.Title = Properties.Resources.QuotationHeading;
                e.Status = Status.Broken;
            }
            else
            {
                e.Status = Status.Kept;
            }
        }

        #endregion


        #endregion
    }
}
namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using Advice;
    using Info;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party;
    using Contracts;
    using Contracts.Info;
    using Products;
    using Products.Info;
    using Roles;
    using Newtonsoft.Json;

    /// <summary>
    /// Legacy item with three more blobs beside the inherited Data, each created empty on first
    /// read like that one.
    /// </summary>
    public class LegacySubmission : LegacyWorkItem
    {
        private DataBlob _originalData;
        private DataBlob _messages;
        private DataBlob _nodeData;
        public virtual int VersionNo { get; set; }
        public virtual int UserMode { get; set; }
        public virtual string GenData { get; set; }


        [SkipIsValid, ResetId]
        public virtual DataBlob OriginalData
        {
            get { return _originalData ?? (_originalData = new DataBlob()); }
            set { _originalData = value; }
        }


        [SkipIsValid, ResetId]
        public virtual DataBlob Messages
        {
            get { return _messages ?? (_messages = new DataBlob()); }
            set { _messages = value; }
        }

        [SkipIsValid, ResetId]
        public virtual DataBlob NodeData
        {
            get { return _nodeData ?? (_nodeData = new DataBlob()); }
            set { _nodeData = value; }
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string DefaultExportExtension { get { return ".zna"; } }
    }
}
namespace EvvaRex.SalesGear.Domain.Work.WorkItems
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using EvvaRex.SalesGear.Core;

    /// <summary>
    /// Report whose text is kept compressed in a DataBlob created on first read.
    /// </summary>
    public class Report : Entity<Guid>, IReport
    {
        private DataBlob _data;

        public virtual string Description { get; set; }

        /// <summary>
        /// The interface text goes through the blob's AsString, so null or empty text written here
        /// reads back as "".
        /// </summary>
        string IReport.Data
        {
            get { return Data.AsString; }
            set { Data.AsString = value; }
        }

        /// <summary>
        /// Always reports no change, whatever has been written to Data.
        /// </summary>
        bool IReport.DataChanged
        {
            get { return false; }
        }

        public virtual ReportType Type { get; set; }

        public virtual DataBlob Data
        {
            get { return _data ?? (_data = new DataBlob()); }
            set { _data = value; }
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// ?? binds looser than +, so a null description gives "&lt;Report&gt; " followed by the
        /// Id.
        /// </summary>
        public override string ToString()
        {
            return Description ?? "<Report> " + Id;
        }

        /// <summary>
        /// True only when Type is ReportType.Html.
        /// </summary>
        public virtual bool Html {
            get { return Type == ReportType.Html; }
        }
    }
}
