/*
 * Holds a result string, a total kept as text, and a list of entries that each pair a string id
 * with a key.
 */
using System.Collections.Generic;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class jsonTemp
    {
        public List<jsonTempItems> items { get; set; }
        public string Result { get; set; }
        public string total { get; set; }
    }
    public class jsonTempItems
    {
        public string id { get; set; }
        public string key { get; set; }
    }
}
