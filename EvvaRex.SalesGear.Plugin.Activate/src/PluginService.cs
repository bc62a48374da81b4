/*
 * Supplies client data from a remote web service to the host as an IPluginService. RetrieveData
 * fetches a record's XML, keeps a copy in the temp folder and parses it, and XmlValue reads single
 * values from the result. Refresh maps that XML onto a Person, replacing its contact numbers,
 * email addresses and addresses. GetAll wraps a new party refreshed from the record named by the
 * static Id, which CommandLine sets. Most other interface members are empty, return null or throw
 * NotSupportedException.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Plugin.Activate.Siebel;

namespace EvvaRex.SalesGear.Plugin.Activate
{
  public class PluginService : IPluginService
  {
    private readonly IWaitingService _waitingService;
    private readonly IUIContext _uiContext;
    private readonly IPartyService _partyService;
    /// <summary>
    /// The record id shared with CommandLine and ProxyPlugin; while it is null or empty, GetAll
    /// returns null and ProxyPlugin reports the plugin as unavailable.
    /// </summary>
    internal static string Id;

    /// <summary>
    /// A missing node yields an empty string rather than null, so callers test against empty
    /// strings. The path may be absolute (//...) or relative to dom.
    /// </summary>
    internal static string XmlValue(XmlNode dom, string xPath)
    {
      var node = dom.SelectSingleNode(xPath);

      if (node == null) return string.Empty;

      return node.InnerText;
    }

    internal static XmlDocument RetrieveData(string id)
    {
      var svc = new Item2IT_spcBelletec
      {
        Url = Properties.Settings.Default.OmActivateWebService 
      };

      // Every "_spc" sequence is removed from the response text before it is saved and parsed.
      var xml = svc.getAppDetails(id).Replace("_spc", "");
      var tempFolder = Path.GetFullPath(Path.GetTempPath());
      var dataFile = Path.GetFullPath(Path.Combine(tempFolder, id + ".xml"));
      // The file name is resolved to a full path and must still lie inside the temp folder. An id
      // whose path segments leave the folder throws ArgumentException before anything is written.
      if (!dataFile.StartsWith(tempFolder, StringComparison.OrdinalIgnoreCase))
        throw new ArgumentException("The record id does not form a valid file name.", "id");
      // The copy is written before parsing, so a response that is not well-formed is still saved
      // before LoadXml throws. An existing file for the same id is overwritten.
      File.WriteAllText(dataFile, xml);
      var returnScreenVales = new XmlDocument();
      returnScreenVales.LoadXml(xml);
      return returnScreenVales;
    }

    public PluginService(IWaitingService waitingService, IPartyService partyService, IUIContext uiContext)
    {
      _waitingService = waitingService;
      _partyService = partyService;
      _uiContext = uiContext;
    }

    #region IPluginService Members

    public void SetClientFetchCondistionValue(DateTime FromDate, DateTime ToDate, string ClientSurName)
    {
    }

    public void CreateSession(string url, string username, string password)
    {
    }

    public void SaveChanges(PartyCore party)
    {
    }

    public bool TestConnection()
    {
      throw new NotSupportedException();
    }

    public bool ClientExistsOnInterface(PartyCore party)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Any party that is not a Person makes this cast throw InvalidCastException.
    /// </summary>
    public void Refresh(PartyCore party)
    {
      Refresh((Person)party);
    }

    /// <summary>
    /// Adds one number of the given type when the node has text, turning a leading "+27" into "0";
    /// an empty value adds nothing.
    /// </summary>
    private static void ContactNumber(PartyCore party, ContactNumberType type, XmlNode dom, string xpath)
    {
      var number = XmlValue(dom, xpath);
      if (string.IsNullOrEmpty(number)) return;

      if (number.StartsWith("+27"))
        number = "0" + number.Remove(0, 3);

      party.AddContactNumber(type, null, number);
    }

    private void Refresh(Person party)
    {
      // The waiting indicator gets two steps, one after the download and one at the end; bw is
      // disposed even if the mapping throws.
      const int work_units = 2;
      using (var bw = this._waitingService.Start(work_units))
      {
        // The record is downloaded by the party's current ExternalId, and the party is then given
        // the static Id in its place.
        var dom = RetrieveData(party.ExternalId);

        bw.Step();

        party.ExternalId = Id;
        party.ExternalSystem = "Activate";

        // The first gender whose Id starts with the XML text is chosen. An empty or missing value
        // matches the first item, because every string starts with the empty string.
        party.Gender = Genders.Items.FirstOrDefault(g => g.Id.StartsWith(PluginService.XmlValue(dom, "//Gender")));
        party.Surname = XmlValue(dom, "//Surname");
        party.FirstNames = XmlValue(dom, "//FirstNames");
        var income = XmlValue(dom, "//MonthlyIncome");
        // Income is parsed with the current culture and left unchanged when missing; non-numeric
        // text throws FormatException.
        if (income != string.Empty)
          party.MonthlyIncome = decimal.Parse(income);

        // Unlisted or missing education values fall back to ProfessionalDegree, the same result as
        // the first case.
        switch (XmlValue(dom, "//EducationStatus"))
        {
          case "4 year degree/professional": party.Education = EducationStatuses.ProfessionalDegree; break;
          case "3-4 year diploma/3 year degree": party.Education = EducationStatuses.DiplomaOrDegree; break;
          case "Grade 12": party.Education = EducationStatuses.Grade12; break;
          default: party.Education = EducationStatuses.ProfessionalDegree; break;
        }

        var tLanguage = XmlValue(dom, "//Client/CorrLanguage");

        // For any language other than exactly "English", including empty, the title from
        // //Client/TitleText is matched while both thread cultures are af-ZA. The finally block
        // restores the previous cultures even if the lookup throws. English clients match
        // //TitleText instead.
        if (tLanguage != "English")
        {
          var cultureInfo = Thread.CurrentThread.CurrentCulture;
          var uiCulture = Thread.CurrentThread.CurrentUICulture;

          try
          {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("af-ZA");
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("af-ZA");

            party.Title = Titles.Items.FirstOrDefault(t => t.Name == XmlValue(dom, "//Client/TitleText"));
          }
          finally
          {
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
          }
        }
        else
          party.Title = Titles.Items.FirstOrDefault(t => t.Name == XmlValue(dom, "//TitleText"));

        party.Smoker = (XmlValue(dom, "//Smoker") == "Y");
        //So that validation doesn't break.
        party.Occupation = new OccupationInfos().FirstOrDefault(occ => (string)occ.Name == XmlValue(dom, "//Occupation"))
            ?? OccupationInfos.Unknown; ;
        // DOB is parsed with the current culture and throws when missing or unparsable.
        party.DateOfBirth = DateTime.Parse(XmlValue(dom, "//DOB"));

        // "Legally Separated" maps to MARRIED, and anything unlisted, including empty, maps to
        // SINGLE.
        switch (XmlValue(dom, "//MaritalStatus"))
        {
          case "Divorced":
            party.MaritalStatus = MaritalStatusses.DIVORCED;
            break;
          case "Married":
            party.MaritalStatus = MaritalStatusses.MARRIED;
            break;
          case "Widowed":
            party.MaritalStatus = MaritalStatusses.WIDOWED;
            break;
          case "Legally Separated":
            party.MaritalStatus = MaritalStatusses.MARRIED;
            break;
          default:
            party.MaritalStatus = MaritalStatusses.SINGLE;
            break;
        }

        switch (XmlValue(dom, "//IDType"))
        {
          case "Passport":
            party.IDType = IDTypes.PASSPORT;
            break;
          case "Foreign (TBVC)":
            party.IDType = IDTypes.FOREIGN;
            break;
          default:
            party.IDType = IDTypes.RSAID;
            break;
        }

        party.IDNumber = XmlValue(dom, "//SAIDNumber");
        party.PassportNumber = XmlValue(dom, "//PassportNumber");

        // Contact numbers, email addresses and addresses are cleared before being re-added, so a
        // refresh replaces them rather than appending.
        party.ContactNumbers.Clear();
        ContactNumber(party, ContactNumberTypes.Home, dom, "//HomePhone");
        ContactNumber(party, ContactNumberTypes.Work, dom, "//WorkPhone");
        ContactNumber(party, ContactNumberTypes.WorkFax, dom, "//WorkFaxPhone");
        ContactNumber(party, ContactNumberTypes.Cellular, dom, "//MobilePhone");

        party.EmailAddresses.Clear();

        var email = XmlValue(dom, "//EmailAddress");

        if (!string.IsNullOrEmpty(email))
          party.AddEmailAddress(EmailAddressTypes.Home, XmlValue(dom, "//EmailAddress"));

        // Only exactly "English" gives ENG; any other value, including empty, gives AFR.
        party.Language = XmlValue(dom, "//Client/CorrLanguage") == "English" ? Reference.Shared.Languages.ENG : Reference.Shared.Languages.AFR;

        var addressNodes = dom.SelectNodes("//Address");
        party.Addresses.Clear();
        if(addressNodes != null)
        {
          foreach (XmlNode node in addressNodes)
          {
            // An address is Postal only when AddressType is exactly "Postal". Suburb, city and
            // codes come from FindAddressInfo, looked up by city and postal code, while the two
            // address lines are taken straight from the XML.
            var type = XmlValue(node, "AddressType") == "Postal" ? AddressSubTypes.Postal : AddressSubTypes.Physical;
            var addressInfo = _partyService.FindAddressInfo(type, null, XmlValue(node, "City"), XmlValue(node, "PostalCode"));
            party.AddAddress(type, XmlValue(node, "AddressLine1"), XmlValue(node, "AddressLine2"), string.Empty, addressInfo.Suburb, addressInfo.City, addressInfo.BoxCode, addressInfo.StreetCode);
          }
        }
        

        var bankName = XmlValue(dom, "//Client/BankDetails/BankName");
        var branchName = XmlValue(dom, "//Client/BankDetails/BranchName");
        var accNumber = XmlValue(dom, "//Client/BankDetails/AccountNumber");
        var branchCode = XmlValue(dom, "//Client/BankDetails/BankSortCode");
        var accType = XmlValue(dom, "//Client/BankDetails/AccountType");

        // SAV is used for any unlisted account type, including empty. Banking details are added
        // even when every bank field is empty.
        AccountType accountType = AccountTypes.SAV;
        switch (accType)
        {
          case "Transmission":
            accountType = AccountTypes.TRANS;
            break;
          case "Cheque":
          case "Check":
          case "Current":
            accountType = AccountTypes.CUR;
            break;
        }

        party.AddBankingDetails(accountType, bankName, branchName, branchCode, accNumber, "");

        bw.Step();
      }
    }

    public void Delete(PartyCore party)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Only a Person type works here, because Refresh(PartyCore) casts to Person. The returned bag
    /// holds that single refreshed party.
    /// </summary>
    public IEntityCollection<TParty> GetAll<TParty>() where TParty : PartyCore
    {
      if (string.IsNullOrEmpty(Id)) return null;

      var bindingBag = new BindingBag<TParty>();
      var party = this._partyService.New<TParty>();

      party.ExternalId = Id;
      party.ExternalSystem = "Activate";

      Refresh(party);

      bindingBag.Add(party);

      return bindingBag;
    }

    public List<Scenario> GetRiskScenarios(Person person)
    {
        return null;
    }

    public List<Scenario> GetRetirementScenarios(Person person)
    {
        return null;
    }

    public List<Scenario> GetSavingsScenarios(Person person)
    {
        return null;
    }

    public void UpdateRiskScenarioDetails(Scenario scenario)
    {}

    public void UpdateRetirementScenarioDetails(Scenario scenario)
    {}

    public void UpdateSavingsScenarioDetails(Scenario scenario)
    {}
    #endregion
  }
}
