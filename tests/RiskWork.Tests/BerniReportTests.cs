/*
 * Builds a business risk advice on a work item in the test domain and adds a key-person or
 * business-overheads need with its participants. It then runs the BERNI report and checks the RTF
 * text it returns. AdviceFor wires the intermediary, the advice item and the client role, Owner
 * makes the people who take part, and Info gives each need its info type. xUnit makes a new
 * instance for each test, so every test gets its own domain, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice.Strategies;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
using Xunit;

namespace RiskWork.Tests
{
    /// <summary>
    /// 051: the business-risk report of a work item whose risk advice is for a business, with a key-person need on
    /// its two owners or a business-overheads need. Its need info is filled here.
    /// </summary>
    public sealed class BerniReportTests : IDisposable
    {
        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();

        /// <summary>
        /// Makes a director with a fixed surname, birth date and monthly income of 20000. The
        /// report lists each owner as title, first initial and surname, as the "Key persons" line
        /// checks.
        /// </summary>
        private Person Owner(Title title, string name)
        {
            var person = _domain.Parties.New<Person>();
            person.Title = title;
            person.FirstNames = name;
            person.Surname = "Venter";
            person.DateOfBirth = new DateTime(1980, 3, 1);
            person.MonthlyIncome = 20000m;
            person.Occupation = new OccupationInfo { Id = "DIRECTOR" };
            return person;
        }

        // A work item whose risk advice is for the business.
        private RiskAdviceItem AdviceFor(Institution business, out WorkItem workItem)
        {
            // The work item, advice and role below are all resolved from this container, so they
            // share its registrations, including the Interop factory set next.
            var container = _domain.Container;
            // RiskNeed.Initialise only makes the container build the "Interop" provider, which needs the native engine.
            container.RegisterFactory<IWorkProvider>("Interop", c => null);

            // The intermediary needs a person and a sales office. The report prints its name as
            // first initial and surname.
            var intermediary = _domain.Intermediaries.NewIntermediary();
            intermediary.Code = "4711";
            intermediary.Person = _domain.Parties.New<Person>();
            intermediary.Person.FirstNames = "Anna";
            intermediary.Person.Surname = "Botha";
            intermediary.SalesOffice = _domain.Intermediaries.NewSalesOffice();

            // Resolved from the container rather than constructed, so the work item gets the
            // dependencies the container injects.
            workItem = container.Resolve<WorkItem>();
            workItem.PrimaryIntermediary = intermediary;
            var advice = container.Resolve<RiskAdviceItem>();
            workItem.AdviceCollection.Add(advice);
            var client = container.Resolve<AdviceRole>();
            // AdviceClient makes the business the client, whose name the report prints on both the
            // "Name:" and "Business:" lines.
            client.Info = new RoleInfo { Type = RoleType.AdviceClient };
            client.Party = business;
            advice.Roles.Add(client);
            return advice;
        }

        private Institution Business()
        {
            var business = _domain.Parties.New<Institution>();
            business.LegalName = "Venter Engineering";
            return business;
        }

        private static RiskNeedInfo Info(string type)
        {
            // Each need gets its own info, with the type string that the test passes in.
            var info = new RiskNeedInfo { InfoType = type };
            // The strategy list starts empty and the maximum participant age is 65. Both are
            // written through reflection rather than in the initializer.
            typeof(RiskNeedInfo).GetProperty("RiskStrategies").SetValue(info, new List<RiskNeedStrategy>(), null);
            typeof(RiskNeedInfo).GetProperty("ParticipantMaxAge").SetValue(info, 65, null);
            return info;
        }

        [Fact]
        public void ReportShowsTheClientBusinessAndItsKeyPersonNeed()
        {
            WorkItem workItem;
            var advice = AdviceFor(Business(), out workItem);
            var container = _domain.Container;
            var need = container.Resolve<KeyPersonNeed>();
            ((Need)need).Info = Info("KeyPerson");
            // The need joins the advice before any participant is added, so participants are added
            // to a need the advice already holds.
            advice.Needs.Add(need);
            // Printed in the report as "Non-conforming".
            need.Conforming = false;
            need.AddParticipant(Owner(Titles.Mr, "Carl"));
            need.AddParticipant(Owner(Titles.Mrs, "Dina"));

            // The report gets the work item, the en-ZA culture and the South African territory.
            // Amounts then come out with two decimals, such as "0.00".
            var report = new EvvaRex.SalesGear.Reporting.BERNI.Report(workItem, null, "en-ZA", Territories.SouthAfrica);
            // The report is created with new, so BuildUp fills its injected dependencies from the
            // same container before it runs.
            container.BuildUp(report);
            string rtf = report.RunReport();

            // The output is raw RTF, so later checks match control words such as \par and \b0
            // along with the text.
            Assert.StartsWith(@"{\rtf1", rtf);
            Assert.Contains("Name: Venter Engineering", rtf);
            Assert.Contains("Business: Venter Engineering", rtf);
            Assert.Contains("Name: A Botha", rtf);
            // With only one need on the advice, the summary reads "key person alone".
            Assert.Contains("Needs: key person alone.", rtf);
            Assert.Contains("Key persons: Mr C Venter, Mrs D Venter", rtf);
            // No recommendation has been made yet: no cover, no premium, and no other need's section.
            Assert.Contains("Total cover: 0.00", rtf);
            Assert.Contains(@"Conforming: Non-conforming\par", rtf);
            Assert.DoesNotContain("BUY AND SELL", rtf);
        }

        [Fact]
        public void ReportShowsTheOverheadsOfTheBusinessOfAnOverheadsNeed()
        {
            var business = Business();
            // The business holds one rent item of 900. The report's total is therefore 900.00, and
            // the rent row shows 900.00 after a tab.
            var rent = _domain.Container.Resolve<OverheadItem>();
            rent.Type = OverheadTypes.Rent;
            rent.Amount = 900m;
            business.Overhead.OverheadItems.Add(rent);
            WorkItem workItem;
            var advice = AdviceFor(business, out workItem);
            var need = _domain.Container.Resolve<BusinessOverheadsReplacerNeed>();
            ((Need)need).Info = Info("BusinessOverheads");
            advice.Needs.Add(need);
            // Only people take part, read from the advice item the need is held by.
            Assert.False(need.GetAllowedParticipants(business));
            need.AddParticipant(Owner(Titles.Mr, "Carl"));

            var report = new EvvaRex.SalesGear.Reporting.BERNI.Report(workItem, null, "en-ZA", Territories.SouthAfrica);
            _domain.Container.BuildUp(report);
            string rtf = report.RunReport();

            Assert.Contains("Needs: business overheads alone.", rtf);
            Assert.Contains("Total business overheads: 900.00", rtf);
            // The overheads section heading appears because the need is an overheads need; \b0 is
            // the RTF control word that ends its bold text.
            Assert.Contains(@"BUSINESS OVERHEADS\b0", rtf);
            Assert.Contains(@"Rent\tab 900.00", rtf);
        }

        public void Dispose()
        {
            // Releases this test's domain; the next test builds a new one.
            _domain.Dispose();
        }
    }
}
