/*
 * RootChild wraps a flat list of Opt_infos entries, each holding an integer id, a name and an
 * integer priority.
 */
using System.Collections.Generic;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class RootChild
    {
        public List<Opt_infos> opt_infos { get; set; }
    }

    public class Opt_infos
    {
        public int id { get; set; }
        public string opt_name { get; set; }
        public int priority { get; set; }
    }
}
