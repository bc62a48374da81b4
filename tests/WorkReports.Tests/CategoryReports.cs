using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Windows.Shared;
using Unity;
using Xunit;

namespace WorkReports.Tests
{
    public class CategoryReportTests
    {
        // Jobs 49-53: a quote of each category of the reference data that offers reports (of its first product, or the
        // ones named), saved and opened in the editor of the shown main window; its report list offers the category's
        // reports, and previewing them all opens a tab for each, its text naming the client and what it shows of the
        // quote (the lump sum, or the product).
        [Theory]
        [InlineData("UT_QUOTE_NAM", "Namibia", null, "Unit Trust Investment quote", "Mrs M Shikongo,50 000.00")]
        [InlineData("MAXINV_SA", "SouthAfrica", null, "Investment", "Mrs M Shikongo,50 000.00")]
        [InlineData("MAXINV_NAM", "Namibia", null, "Investment", "Mrs M Shikongo,50 000.00")]
        [InlineData("GLX_SA", "SouthAfrica", null, "F Cash,Investment and retirement,Living annuity", "Mrs M Shikongo,50 000.00")]
        [InlineData("GLX_NAM", "Namibia", null, "F Cash,Investment and retirement,Living annuity", "Mrs M Shikongo,50 000.00")]
        [InlineData("TELRIVIO_SA", "SouthAfrica", "Tax Free Plan", "Investment", "Mrs M Shikongo,50 000.00")]
        // The flexible plan alone: the report's tax-free sections stay out.
        [InlineData("TELRIVIO_SA", "SouthAfrica", "Flexible Plan", "Investment", "Mrs M Shikongo,Flexible Investment Plan")]
        [InlineData("UT_QUOTE_SA", "SouthAfrica", "Unit Trust Preservation Pension Fund", "Preservation", "Mrs M Shikongo,50 000.00")]
        // With the unit trust investment too: the preservation report is the preservation fund's (its contract's), each
        // fund at its split (60% balanced, 40% money market).
        [InlineData("UT_QUOTE_SA", "SouthAfrica", "Unit Trust Investment,Unit Trust Preservation Pension Fund", "Preservation", "Mrs M Shikongo,Preservation Pension Plan,50 000.00,\t60.00%\t,\t40.00%\t")]
        public void ReportListOfTheCategoryPreviewsEachOfItsReports(string category, string territory, string product, string reports, string shown)
        {
            using (var program = new ProgramQuote(50000, category, territory, product))
            {
                var others = new List<string>();
                var offered = new List<string>();

                program.Shown(
                    ("Reports", () => program.ActiveTab is EditorPresenter && program.Item("bbiReports").Enabled, () =>
                    {
                        using (ProgramQuote.Answer<ReportListView>(list =>
                        {
                            var box = ProgramQuote.All(list).OfType<CheckedListBox>().Single();
                            for (int i = 0; i < box.Items.Count; i++)
                            {
                                offered.Add(((IReport)box.Items[i]).Description);
                                box.SetItemChecked(i, true);
                            }
                            ProgramQuote.All(list).OfType<Button>().Single(b => b.Name == "btnPreview").PerformClick();
                        }, others))
                            program.Click("bbiReports");
                        Assert.True(others.Count == 0, string.Join(Environment.NewLine, others));
                        Assert.Equal(reports.Split(','), offered);
                    }),
                    // The last preview in view, its text shown.
                    ("the previews", () => program.ActiveTab is RtfPreviewPresenter && ProgramQuote.All((Control)program.ActiveTab.View).OfType<RichTextBox>().Single().Visible, () =>
                    {
                        var previews = program.Container.Resolve<IApplicationController>().TabController.CurrentPresenters().OfType<RtfPreviewPresenter>().ToList();
                        Assert.Equal(offered.Select(r => "Report - " + r), previews.Select(p => p.Text));
                        foreach (var preview in previews)
                        {
                            string text = ProgramQuote.All((Control)preview.View).OfType<RichTextBox>().Single().Text;
                            foreach (var quoted in shown.Split(','))
                                Assert.True(text.Contains(quoted), quoted + " not in " + text);
                        }
                    }));
            }
        }
    }
}
