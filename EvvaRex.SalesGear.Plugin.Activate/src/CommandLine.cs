/*
 * Downloads an external record's XML through PluginService, makes sure an intermediary is set in
 * the UI context, and then opens a new work item for the client. Process stores the record id in
 * the static PluginService.Id, which other classes read later. If no intermediary is in context on
 * entry, it only looks one up from the preparer code and returns Processed.No. If an intermediary
 * is already set, it refreshes broker data through RefreshIntermediaries, picks a category from
 * the product line, runs CreateNewWorkCommand and may hand the XML to the interop driver.
 */
using System;
using System.Linq;
using System.Xml;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Work;
using Unity;
using EvvaRex.SalesGear.Interop.Main;

namespace EvvaRex.SalesGear.Plugin.Activate
{
  public class CommandLine : ICommandLine
  {
    private readonly IUnityContainer _iocContainer;
    private readonly IPartyService _partyService;
    /// <summary>
    /// Holds the document for the current record; it is overwritten on each matching call and
    /// passed on to RefreshIntermediaries and the interop driver.
    /// </summary>
    private XmlDocument _siebelXml;
    private readonly IIntermediaryService _imedService;

    public CommandLine(IUnityContainer iocContainer, IPartyService partyService, IIntermediaryService imedService)
    {
      _iocContainer = iocContainer;
      _partyService = partyService;
      _imedService = imedService;
    }

    #region ICommandLine Members

    public Processed Process(bool beforeLogon, string[] arguments)
    {
      // Only a matching first argument, compared case-insensitively, is handled; anything else
      // returns Processed.No. On a match the array must hold at least two entries, the second
      // being the record id.
      if (arguments[0].Equals("SIEBEL", StringComparison.InvariantCultureIgnoreCase))
      {
        PluginService.Id = arguments[1];
        // Id is set before the download so that later Refresh, GetAll and ProxyPlugin.IsAvailable
        // calls all use the same record.
        _siebelXml = PluginService.RetrieveData(PluginService.Id);

        IUIContext uiContext = _iocContainer.Resolve<IUIContext>();

        var newUser = uiContext.GetContext<Intermediary>();
        // The intermediary is read before the switch to system mode, so newUser reflects the
        // context as it was on entry.
        uiContext.SetContext(UserModes.System);
        if (newUser == null)
        {
          newUser = _imedService.GetByCode(PluginService.XmlValue(_siebelXml, "//Preparer/Code"));
          if (newUser != null)
            uiContext.SetContext(newUser);

          // Processed.No is returned even when an intermediary was found and set. The work item is
          // created only on a later call that finds the intermediary already in context.
          return Processed.No;
        }
        else if (uiContext.GetContext<Intermediary>() != null)
        {
          // The client is fetched by its external id under the "Activate" system name.
          Person party = _partyService.GetByExternalId<Person>("Activate", PluginService.Id, true);

          #region Phase 2
          RefreshIntermediaries(_siebelXml);

          // Product lines are compared case-insensitively. Any other value, including the empty
          // string returned for a missing node, leaves category null, and that null goes to
          // CreateNewWorkCommand.
          string productLine = PluginService.XmlValue(_siebelXml, "//Product/ProductLine");
          CategoryInfo category = null;
          if (productLine.Equals("GREENLIGHT", StringComparison.InvariantCultureIgnoreCase))
            category = CategoryInfos.Items["GLT_SA"];
          else if (productLine.Equals("MAX LIFE", StringComparison.InvariantCultureIgnoreCase) ||
                   productLine.Equals("MAX LISP", StringComparison.InvariantCultureIgnoreCase))
            category = CategoryInfos.Items["MAXINV_SA"];
          else if (productLine.Equals("Health Solutions", StringComparison.InvariantCultureIgnoreCase))
            category = CategoryInfos.Items["HEALTH_SA"];

          var workCommand = new CreateNewWorkCommand(uiContext, party, category);
          // BuildUp injects the container's dependencies into the command, which was created with
          // new, before Execute runs.
          _iocContainer.BuildUp(workCommand);
          workCommand.Execute();

          var workItem = workCommand.WorkItem;
          // The interop driver runs only when a work item was created and its category is flagged
          // Interop. It receives the first argument as the driver name and the full XML text.
          if (workItem != null && workItem.Category.Interop)
          {
            IInteropDriver iOpDriver = _iocContainer.Resolve<IInteropDriver>();
            iOpDriver.UseDriver(arguments[0], _siebelXml.OuterXml, workItem);
          }
          #endregion

          return Processed.Yes;
        }
      }

      return Processed.No;
    }
    #endregion

    /// <summary>
    /// Updates the logged-in intermediary's sales centre, then creates or updates the client's
    /// broker from the ClientsBroker element, saving both through the intermediary service. The XML
    /// must contain ClientsBroker, because prep is used without a null check.
    /// </summary>
    private void RefreshIntermediaries(XmlDocument siebelXml)
    {
      IUIContext uiContext = _iocContainer.Resolve<IUIContext>();
      Intermediary user = uiContext.GetContext<Intermediary>();
      IIntermediaryService imedService = _iocContainer.Resolve<IIntermediaryService>();
      IPartyService partyService = _iocContainer.Resolve<IPartyService>();

      string salesCentre = PluginService.XmlValue(siebelXml, "//Preparer/SalesCenterCode");
      // The user's sales centre is overwritten only by a different code of exactly four
      // characters; an empty or missing value is ignored.
      if ((salesCentre != user.SalesOffice.SalesCentreCode) &&
          (salesCentre.Length == 4))
      {
        user.SalesOffice.SalesCentreCode = salesCentre;
        imedService.SaveChanges(user);
      }
      var prep = siebelXml.SelectSingleNode("//ClientsBroker");
      // Broker codes are left-padded with zeros to six characters, e.g. "4521" becomes "004521".
      string code = PluginService.XmlValue(prep, "Code").PadLeft(6, '0');
      Intermediary imed = imedService.GetByCode(code);

      // An unknown code creates a new Sharing intermediary with its own new sales office; an
      // existing intermediary is updated in place.
      if (imed == null)
      {
        imed = imedService.NewIntermediary();
        imed.IntermediaryType = IntermediaryTypes.Sharing ;
        imed.Code = code.PadLeft(6, '0');
        imed.SalesOffice = imedService.NewSalesOffice();
      }

      var channel = PluginService.XmlValue(prep, "Channel");
      // Only "BD" selects the BD channel; any other value, including empty, falls to PFA. Within
      // BD, only "BANK" gives a bank broker, whose bank broker type is matched by name and is null
      // when nothing matches.
      if (channel == "BD")
      {
        imed.SalesOffice.Channel = Reference.Shared.Channels.BD;

        var brokerType = PluginService.XmlValue(prep, "TypeOfBroker");
        if (brokerType == "BANK")
        {
          imed.SalesOffice.BrokerType = BrokerTypes.Bank;
          imed.SalesOffice.BankBrokerType = BankBrokerTypes.Items.FirstOrDefault(bbt => bbt.Name == PluginService.XmlValue(prep, "TypeOfBankBroker"));
        }
        else  //IND broker
          imed.SalesOffice.BrokerType = BrokerTypes.Independant;
      }
      else //PFA
        imed.SalesOffice.Channel = Reference.Shared.Channels.PFA;


      imed.SalesOffice.SalesCentreCode = PluginService.XmlValue(prep, "SalesCenterCode");
      imed.SalesOffice.BranchName = PluginService.XmlValue(prep, "BranchName");
      imed.SalesOffice.Region = Regions.Items.FirstOrDefault(reg => reg.Name == PluginService.XmlValue(prep, "RegionName"));
      imed.SalesOffice.SubmitterBranchName = user.SalesOffice.SubmitterBranchName;
      imed.SalesOffice.Submitter = user.SalesOffice.Submitter;
      // A new Person replaces any existing one on every call and is filled from the broker's name
      // fields.
      imed.Person = partyService.New<Person>();
      imed.Person.ExternalSystem = "Sales Member";
      imed.Person.FirstNames = PluginService.XmlValue(prep, "Name");
      imed.Person.Surname = PluginService.XmlValue(prep, "Surname");
      imed.ExternalPrefix = PluginService.XmlValue(prep, "ExtRefNum");
      var phoneNo = PluginService.XmlValue(prep, "ContactPhoneNo");
      if (!string.IsNullOrEmpty(phoneNo))
      {
        #region Phase 2
        // A leading "+27" becomes the national "0", e.g. "+27215551234" becomes "0215551234".
        if (phoneNo.IndexOf("+27") == 0)
          phoneNo = "0" + phoneNo.Remove(0,3);
        imed.Person.AddContactNumber(ContactNumberTypes.Work, null, phoneNo);
        #endregion
      }
      imedService.SaveChanges(imed);

    }
  }
}
