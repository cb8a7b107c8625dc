/*
 * Plain shapes for a two-level listing: Root holds a list of Operations, and each Operations entry
 * carries its own list of CatItem children in cat, so a reader walks Root.operations and then each
 * entry's cat. Both levels keep priority as text, unlike the integer priority in Opt_infos.
 */
using System.Collections.Generic;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class Root
    {
        public List<Operations> operations { get; set; }
    }

    public class Operations
    {
        public string key { get; set; }
        public int optID { get; set; }
        public int optType { get; set; }
        public string tabName { get; set; }
        public List<CatItem> cat { get; set; }
        public string priority { get; set; }
        public string listItemName { get; set; }
        public int index { get; set; }
    }

    public class CatItem
    {
        public string key { get; set; }
        public int optID { get; set; }
        public int optType { get; set; }
        public string optName { get; set; }
        public string priority { get; set; }
        public string imgUrl { get; set; }
    }
}
