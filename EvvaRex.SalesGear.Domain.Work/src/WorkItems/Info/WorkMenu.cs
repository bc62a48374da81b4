/*
 * Describes work menu entries, each linked to a category through its id and holding child entries,
 * and a list that filters entries by territory and GS flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
    [ReferenceObjectSource("EvvaRex.SalesGear.Domain.Work.WorkItems.Info.WorkMenuItem.xml")]

    public class WorkMenuItem : ReferenceObject<string>
    {
        public WorkMenuItem()
        {
            this.Children = new List<WorkMenuItem>();
        }

        public string Name { get; set; }
        public String Channels { get; set; }
        public String Territory { get; set; }
        public int Parameter2 { get; set; }
        public bool IncludeGS { get; set; }
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// The menu item's Id is used as the category key, so every item needs a category in
        /// CategoryInfos with the same id.
        /// </summary>
        public CategoryInfo Category
        {
            get { return CategoryInfos.Items[Id]; }
        }

        public List<WorkMenuItem> Children { get; set; }
    }

    public class WorkMenu : ReferenceObjectList<WorkMenuItem, string>
    {
        public IEnumerable<WorkMenuItem> FindAll(Territory territory, bool isGS)
        {
            // A null territory yields no items. Otherwise IncludeGS must equal isGS, so unlike
            // CategoriesByTerritory, non-GS items are left out when isGS is true.
            return this.Where(item => territory != null && item.Territory == territory.Id
                && ((isGS && item.IncludeGS) || (!isGS && !item.IncludeGS)));
        }

    }
}
