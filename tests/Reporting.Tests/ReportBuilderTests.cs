/*
 * Checks how the report builder turns an RTF template into template items: plain RTF runs, and
 * tags between <% and %>. A tag's first character picks its item type, and an optional format
 * follows a pipe. Iteration tags open with ! and close with !/, and they gather the items between
 * them as children. Build runs BuildReport on a string and returns the top-level items of the
 * resulting Document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using EvvaRex.SalesGear.Reporting.Builder;
using Xunit;

namespace Reporting.Tests
{
    // 041: RTF templates with <%...%> tags turned into TemplateItem trees.
    public class ReportBuilderTests
    {
        private static IList<TemplateItem> Build(string rtf)
        {
            ReportBuilder builder = new ReportBuilder();
            builder.BuildReport(rtf);
            return builder.Document.TemplateItems;
        }

        [Fact]
        public void TemplateFileIsSplitIntoTextAndTagItems()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rtf");
            // The file holds a direct reference with a format and a function tag, between three
            // runs of plain text.
            File.WriteAllText(path, @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard Dear <%#Client/Name|uc%>, age <%@Age%>\par}");
            ReportBuilder builder = new ReportBuilder();
            try
            {
                builder.BuildReportFromFile(path);
            }
            finally
            {
                // The file is deleted even if building throws, before the assertions run.
                File.Delete(path);
            }

            IList<TemplateItem> items = builder.Document.TemplateItems;
            Assert.Equal(new[] { TemplateItemType.RTF, TemplateItemType.DirectRef, TemplateItemType.RTF, TemplateItemType.Function, TemplateItemType.RTF }, items.Select(i => i.Type).ToArray());
            // The builder writes a newline after every closing brace: "{\f0 Arial;}}\pard" comes
            // out as "{\f0 Arial;}\n}\n\pard".
            Assert.Equal("{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}\n}\n\\pard Dear ", items[0].Text);
            Assert.Equal("Client/Name", items[1].Text);
            // Text before the pipe is the reference and text after it the format, here Client/Name
            // and uc.
            Assert.Equal("uc", items[1].Format);
            Assert.Equal(", age ", items[2].Text);
            Assert.Equal("Age", items[3].Method);
            Assert.Equal("\\par}\n", items[4].Text);
        }

        /// <summary>
        /// An unknown marker such as ? leaves the tag as RTF; the three items are the opening
        /// brace, the tag and the closing brace with its newline.
        /// </summary>
        [Theory]
        [InlineData('#', TemplateItemType.DirectRef)]
        [InlineData('@', TemplateItemType.Function)]
        [InlineData('$', TemplateItemType.Chart)]
        [InlineData('&', TemplateItemType.Image)]
        [InlineData('?', TemplateItemType.RTF)]
        public void TagMarkerGivesItemType(char marker, TemplateItemType expected)
        {
            IList<TemplateItem> items = Build("{<%" + marker + "Name|f%>}");

            Assert.Equal(3, items.Count);
            Assert.Equal(expected, items[1].Type);
        }

        [Fact]
        public void IterationsNestWithTheirBodies()
        {
            // A and B each open with ! and close with !/; B sits inside A's body and holds the
            // reference to N.
            IList<TemplateItem> items = Build(@"{\rtf1 {\pard <%!A%>\par {\b <%!B%>\par x<%#N%>\par <%!/B%>\par }<%!/A%>\par }T}");

            Assert.Equal(new[] { TemplateItemType.RTF, TemplateItemType.Iteration, TemplateItemType.RTF }, items.Select(i => i.Type).ToArray());
            Assert.Equal("A", items[1].Method);
            TemplateItem inner = items[1].Children.Single(i => i.Type == TemplateItemType.Iteration);
            Assert.Equal("B", inner.Method);
            Assert.Equal(new[] { TemplateItemType.RTF, TemplateItemType.DirectRef, TemplateItemType.RTF }, inner.Children.Select(i => i.Type).ToArray());
            // The body starts with "{\b x": the "{\b " written before <%!B%> moves into it, and
            // the "\par " straight after that tag is not there.
            Assert.Equal("{\\b x", inner.Children[0].Text);
            Assert.Equal("N", inner.Children[1].Text);
            Assert.EndsWith("T}\n", items[2].Text);
        }

        [Fact]
        public void UnclosedIterationThrowsWithNestedOpenings()
        {
            // B is opened and closed, but A never is.
            Exception ex = Assert.Throws<Exception>(() => Build(@"{\rtf1 {\pard <%!A%>\par {\b <%!B%>\par x\par <%!/B%>\par }\par }}"));

            Assert.Equal("Closing tag missing somewhere after '<%!A%>'. Stack: [B(1)].", ex.Message);
        }

        [Fact]
        public void TagOpenedInsideOpenTagThrows()
        {
            Exception ex = Assert.Throws<Exception>(() => Build("{a <%#One <%#Two%>}"));

            Assert.StartsWith("Tag error", ex.Message);
        }

        [Fact]
        public void TagSplitByFormattingIsJoinedAndFormattingKept()
        {
            // The \b code inside the tag is left out of its text and kept in the following RTF
            // item, so the formatting isn't lost.
            IList<TemplateItem> items = Build(@"{<%#Client\b Name%>z}");

            Assert.Equal("ClientName", items[1].Text);
            Assert.Equal("\\b z}\n", items[2].Text);
        }

        /// <summary>
        /// An empty tag, and text with &lt; and %&gt; that never forms &lt;%, stay plain; the
        /// single item is the input plus the newline added after its last brace.
        /// </summary>
        [Theory]
        [InlineData("{a<%#%>b}")]
        [InlineData(@"{a\\b <=c <>d 5%>e}")]
        public void TextWithoutTagStaysOneRtfItem(string rtf)
        {
            IList<TemplateItem> items = Build(rtf);

            TemplateItem item = Assert.Single(items);
            Assert.Equal(TemplateItemType.RTF, item.Type);
            Assert.Equal(rtf + "\n", item.Text);
        }

        [Fact]
        public void SerializedDocumentReadsBackIntoNewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string path = Path.Combine(folder, "Report.omr");
            ReportBuilder builder = new ReportBuilder();
            // The iteration's second child is the reference to N with format d, which must survive
            // the round trip.
            builder.BuildReport(@"{\rtf1 {\pard <%!A%>\par x<%#N|d%>\par <%!/A%>\par }}");
            try
            {
                // The folder doesn't exist yet, so this write only succeeds if SerializeDocument
                // creates it.
                builder.SerializeDocument(path);
                TemplateDocument read;
                using (FileStream stream = File.OpenRead(path))
                {
                    read = (TemplateDocument)new BinaryFormatter().Deserialize(stream);
                }
                TemplateItem child = read.TemplateItems[1].Children[1];
                Assert.Equal("N", child.Text);
                Assert.Equal("d", child.Format);
            }
            finally
            {
                // Removes the folder together with the serialized file in it.
                Directory.Delete(folder, true);
            }
        }
    }
}
