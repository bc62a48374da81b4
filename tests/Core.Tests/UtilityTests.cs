/*
 * Checks the date difference helper and the object utilities, using the test entities. DateDiff is
 * given pairs of dates in both orders and compared on its years, months and days outputs. The
 * object tests build an Owner graph through a Container.Create container. They then either write
 * it to text and read it back, or assign it onto a second Owner, and check values, child
 * collections and parent links.
 */
using System;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Core.Utils;
using Unity;
using Xunit;

namespace Core.Tests
{
    public class DateUtilitiesTests
    {
        /// <summary>
        /// Worked cases: 2019-07-20 to 2020-08-05 is one full year to 2020-07-20, plus 11 days left
        /// in July and 5 in August, giving 1, 0, 16 whichever date comes first. 2019-01-20 to
        /// 2019-03-05 is one month to 02-20, plus 8 days of a 28-day February and 5 of March,
        /// giving 0, 1, 13.
        /// </summary>
        [Theory]
        [InlineData("2019-07-20", "2020-08-05", 1, 0, 16)]
        [InlineData("2020-08-05", "2019-07-20", 1, 0, 16)]
        [InlineData("2020-11-10", "2021-02-10", 0, 3, 0)]
        [InlineData("2019-01-20", "2019-03-05", 0, 1, 13)]
        [InlineData("2020-02-29", "2020-02-29", 0, 0, 0)]
        public void DateDiffBorrowsMonthsAndYears(string from, string to, int years, int months, int days)
        {
            int y, m, d;

            DateUtilities.DateDiff(DateTime.Parse(from), DateTime.Parse(to), out y, out m, out d);

            Assert.Equal(new[] { years, months, days }, new[] { y, m, d });
        }

        [Fact]
        public void DateDiffOfMissingDateIsZero()
        {
            int y, m, d;

            // A null second date must give all zeros rather than throw.
            DateUtilities.DateDiff(DateTime.Today, null, out y, out m, out d);

            Assert.Equal(new[] { 0, 0, 0 }, new[] { y, m, d });
        }
    }

    public class ObjectUtilitiesTests
    {
        [Fact]
        public void SerialisedEntityReadsBackThroughTheContainer()
        {
            var container = Container.Create();
            var owner = container.Resolve<Owner>();
            owner.Name = "Ann";
            owner.Age = 40;
            owner.Items.Add(new Item { Name = "a", Amount = 1.5m });
            owner.Items.Add(new Item { Name = "b" });
            var writer = new StringWriter();

            ObjectUtilities<Owner>.SerializeToStream(owner, writer, true);
            var read = new ObjectUtilities<Owner>(container).DeSerializeFromStream(new StringReader(writer.ToString()));

            Assert.Equal("Ann", read.Name);
            Assert.Equal(40, read.Age);
            Assert.Equal(new[] { "a", "b" }, read.Items.Select(i => i.Name));
            Assert.Equal(1.5m, read.Items[0].Amount);
            // The first item's parent link must point at the Owner that was read back. That Owner
            // must also come back with SkipRules false, so its rules run.
            Assert.Same(read, read.Items[0].GetParent<Owner>());
            Assert.False(read.SkipRules);
        }

        [Fact]
        public void AssignCopiesValuesAndCollections()
        {
            var container = Container.Create();
            var source = container.Resolve<Owner>();
            var destination = container.Resolve<Owner>();
            source.Name = "Ann";
            // Main is used without being assigned, so this relies on GetValue supplying it on a
            // resolved Owner.
            source.Main.Name = "m";
            source.Items.Add(new Item { Name = "a" });

            new ObjectUtilities<Owner>(container).Assign(source, destination);

            Assert.Equal("Ann", destination.Name);
            Assert.Equal("m", destination.Main.Name);
            Assert.Equal("a", destination.Items.Single().Name);
            // The destination item has the same name but is a different object, so Assign copies
            // collection members rather than sharing them between the two owners.
            Assert.NotSame(source.Items[0], destination.Items[0]);
        }
    }
}
