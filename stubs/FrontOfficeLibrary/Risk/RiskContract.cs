// Stand-in for the engine's risk contract (the native FrontOfficeLibrary.dll can't be had): the managed part of
// stubs/FrontOfficeLibrary. The native plugin creates it (New) when the host asks for a risk contract and hands out
// its COM wrapper; Mono gives the program back this object, so its lists reach the program as plain arrays.
// It keeps what the host sets on it; a person the host's party service knows can be a product's life covered, any
// party it knows a contracting party or business entity; it calculates when it has a selected product and all of
// them are valid. Its report data is an HTML page of what it holds. It has no rating tables: it rates no premium.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Party;

namespace FrontOfficeLibrary
{
    public class RiskContract : IRiskContract
    {
        private const string UpfrontCommission = "upfrontCommission";
        private readonly IFrontOfficeHost _host;
        private readonly bool _sa;
        private readonly List<RiskProduct> _products = new List<RiskProduct>();
        private readonly List<string> _parties = new List<string>();
        private string _description;
        private string _businessEntity;
        private string _paymentMethod;
        private string _stopOrderCompany;
        private string _commissionOption = UpfrontCommission;
        private string _paidOver;
        private bool _showMessages;

        public RiskContract(IFrontOfficeHost host, bool sa)
        {
            _host = host;
            _sa = sa;
            // A new contract enters today.
            DateOfEntry = DateTime.UtcNow.Date;
        }

        /// <summary>
        /// Called by the native plugin through Mono's embedding API: a new contract for the host (the plugin's host
        /// pointer), as the COM interface pointer the plugin hands out.
        /// </summary>
        public static IntPtr New(IntPtr host, int sa)
        {
            var contract = new RiskContract((IFrontOfficeHost)Marshal.GetObjectForIUnknown(host), sa != 0);
            return Marshal.GetComInterfaceForObject(contract, typeof(IRiskContract));
        }

        /// <summary>
        /// The party the host's party service knows under the id, or null.
        /// </summary>
        internal IPartyCoreInterop FindParty(string id)
        {
            return string.IsNullOrEmpty(id) ? null : _host.PartyService.FindById(id);
        }

        internal static string Kept(string value)
        {
            // An empty string is kept as none, as a BSTR would be.
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// The Finalisor session is taken as given: the stand-in has no quote of its own to write into it.
        /// </summary>
        public bool ExportToFinalisor(IFinalisorHelper session)
        {
            return session != null;
        }

        public DateTime DateOfEntry { get; set; }

        public bool IsValid()
        {
            bool valid = true;
            foreach (var product in _products)
                valid &= product.Valid();
            return valid;
        }

        /// <summary>
        /// Calculates when there is a selected product and every selected product is valid.
        /// </summary>
        public bool Calculate()
        {
            return _products.Any(p => p.Active) && IsValid();
        }

        public IRiskProduct CreateProduct(string productCode, string sellType, string license)
        {
            return NewProduct(productCode, sellType, license, null);
        }

        /// <summary>
        /// An accelerator hangs off one of this contract's products.
        /// </summary>
        public IRiskProduct CreateAccelerator(string productCode, string sellType, string license, IRiskProduct parentProduct)
        {
            var parent = _products.FirstOrDefault(p => p == parentProduct);
            if (parent == null)
                throw new ArgumentException("The parent product is not of this contract.", "parentProduct");
            return NewProduct(productCode, sellType, license, parent);
        }

        private RiskProduct NewProduct(string productCode, string sellType, string license, RiskProduct parent)
        {
            if (string.IsNullOrEmpty(productCode))
                throw new ArgumentException("No product code.", "productCode");
            var product = new RiskProduct(this, productCode, sellType, license, parent);
            _products.Add(product);
            return product;
        }

        public IRiskProduct[] Products
        {
            get { return _products.ToArray<IRiskProduct>(); }
        }

        public float RiskScaling { get; set; }

        public string Description
        {
            set { _description = Kept(value); }
        }

        /// <summary>
        /// The report as the HTML page the program shows: what the contract holds, under the report's name. The
        /// stand-in has no report templates of its own, so every report shows the same, in English.
        /// </summary>
        public string GetReportData(string reportName, string language)
        {
            var products = new XElement("table", new XElement("tr", new XElement("th", "Product"), new XElement("th", "Life covered"),
                new XElement("th", "Cover amount"), new XElement("th", "Cover style"), new XElement("th", "Waiting period"), new XElement("th", "Premium")));
            foreach (var product in _products.Where(p => p.Active))
            {
                var lifeCovered = FindParty(product.LifeCovered);
                products.Add(new XElement("tr", new XElement("td", product.Code), new XElement("td", lifeCovered == null ? null : lifeCovered.FullName),
                    new XElement("td", product.CoverAmount.ToString("N2", CultureInfo.InvariantCulture)), new XElement("td", product.CoverTermType),
                    new XElement("td", product.WaitingPeriodType), new XElement("td", product.Premium.ToString("N2", CultureInfo.InvariantCulture))));
            }
            return new XElement("html", new XAttribute("lang", language ?? string.Empty),
                new XElement("head", new XElement("title", reportName)),
                new XElement("body", new XElement("h1", _description), new XElement("p", "Date of entry: " + DateOfEntry.ToString("yyyy-MM-dd")),
                    new XElement("p", "Payment method: " + PaymentMethod), products)).ToString();
        }

        /// <summary>
        /// Any party the host knows can contract or be the business entity.
        /// </summary>
        public bool TrySetContractingParty(string partyId)
        {
            if (FindParty(partyId) == null)
                return false;
            if (!_parties.Contains(partyId))
                _parties.Add(partyId);
            return true;
        }

        public bool TrySetBusinessEntity(string partyId)
        {
            if (FindParty(partyId) == null)
                return false;
            _businessEntity = partyId;
            return true;
        }

        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set { _paymentMethod = Kept(value); }
        }

        public string StopOrderCompany
        {
            get { return _stopOrderCompany; }
            set { _stopOrderCompany = Kept(value); }
        }

        public string[] AllowedPaymentMethodTypes
        {
            get { return RiskLists.Get("Contract", "PaymentMethods"); }
        }

        public bool ShowInteropMessages
        {
            set { _showMessages = value; }
        }

        public void DeselectContractingParty(string partyId)
        {
            _parties.Remove(partyId);
        }

        /// <summary>
        /// Commission is paid upfront until another option is chosen; the option is kept as it is given.
        /// </summary>
        public string ChosenCommissionPaymentOption
        {
            get { return _commissionOption; }
            set { _commissionOption = value; }
        }

        public string AsAndWhenCommissionPaidOver
        {
            get { return _paidOver; }
            set { _paidOver = Kept(value); }
        }

        /// <summary>
        /// What isn't paid as and when is paid upfront.
        /// </summary>
        public float UpfrontPercentage
        {
            get { return 100 - AsAndWhenPercentage; }
        }

        public float AsAndWhenPercentage { get; set; }

        public bool IncludeAllCAPI { get; set; }
    }
}
