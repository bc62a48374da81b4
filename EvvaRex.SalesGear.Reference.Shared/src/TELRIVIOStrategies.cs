/*
 * Provides a fixed list of six TELRIVIOStrategy entries keyed by the integers 1 to 6, built on the
 * first read of Items and then shared. Each entry stores the same name text for the empty culture
 * string and for af-ZA, so Name gives that text under either culture.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    public class TELRIVIOStrategies
        : EvvaRex.SalesGear.Core.ReferenceObjectList<TELRIVIOStrategy, int>
    {
        /// <summary>
        /// These keys must equal the literal ids passed to the TELRIVIOStrategy constructor below.
        /// The accessors _1 to _6 look entries up by these constants, so changing one without the
        /// other leaves its accessor with no matching entry.
        /// </summary>
        public const int id__1 = 1;
        public const int id__2 = 2;
        public const int id__3 = 3;
        public const int id__4 = 4;
        public const int id__5 = 5;
        public const int id__6 = 6;

        private static TELRIVIOStrategies _default;
        private TELRIVIOStrategies()
        {
            // Each strategy is given both culture names before it is added to the list. For
            // example, strategy 2 reads "Inflation plus 2%-3%" whether the lookup resolves to the
            // empty-culture entry or to af-ZA.
            TELRIVIOStrategy strategy = new TELRIVIOStrategy(1);
            strategy.set_Name("", "Enhanced Income");
            strategy.set_Name("af-ZA", "Enhanced Income");
            this.InnerList.Add(strategy);

            strategy = new TELRIVIOStrategy(2);
            strategy.set_Name("", "Inflation plus 2%-3%");
            strategy.set_Name("af-ZA", "Inflation plus 2%-3%");
            this.InnerList.Add(strategy);

            strategy = new TELRIVIOStrategy(3);
            strategy.set_Name("", "Inflation plus 3%-4%");
            strategy.set_Name("af-ZA", "Inflation plus 3%-4%");
            this.InnerList.Add(strategy);

            strategy = new TELRIVIOStrategy(4);
            strategy.set_Name("", "Inflation plus 4%-5%");
            strategy.set_Name("af-ZA", "Inflation plus 4%-5%");
            this.InnerList.Add(strategy);

            strategy = new TELRIVIOStrategy(5);
            strategy.set_Name("", "Inflation plus 5%-7%");
            strategy.set_Name("af-ZA", "Inflation plus 5%-7%");
            this.InnerList.Add(strategy);

            strategy = new TELRIVIOStrategy(6);
            strategy.set_Name("", "Maximum Return");
            strategy.set_Name("af-ZA", "Maximum Return");
            this.InnerList.Add(strategy);
        }

        // Singleton
        public static TELRIVIOStrategies Items
        {
            get
            {
                // The constructor runs only while _default is null. Every later read returns that
                // same list.
                if (_default == null)
                {
                    _default = new TELRIVIOStrategies();
                }

                return _default;
            }
        }
        public static TELRIVIOStrategy _1
        {
            get { return TELRIVIOStrategies.Items[TELRIVIOStrategies.id__1]; }
        }

        public static TELRIVIOStrategy _2
        {
            get { return TELRIVIOStrategies.Items[TELRIVIOStrategies.id__2]; }
        }

        public static TELRIVIOStrategy _3
        {
            get { return TELRIVIOStrategies.Items[TELRIVIOStrategies.id__3]; }
        }

        public static TELRIVIOStrategy _4
        {
            get { return TELRIVIOStrategies.Items[TELRIVIOStrategies.id__4]; }
        }

        public static TELRIVIOStrategy _5
        {
            get { return TELRIVIOStrategies.Items[TELRIVIOStrategies.id__5]; }
        }

        public static TELRIVIOStrategy _6
        {
            get { return TELRIVIOStrategies.Items[TELRIVIOStrategies.id__6]; }
        }

        /// <summary>
        /// Looks up by integer key through the inherited indexer. Only the keys 1 to 6 are added
        /// here.
        /// </summary>
        public static TELRIVIOStrategy GetItem(int key)
        {
            return TELRIVIOStrategies.Items[key];
        }
    }
}
