/*
 * Carries one search request's inputs: a ranking string, three category ids, a category name and
 * an integer search type.
 */
namespace CyvoRix.RankingCategory.DbEntity
{
    public class paramsSearch
    {
        public string Ranking { set; get; }
        public int categoryId1 { set; get; }
        public int categoryId2 { set; get; }
        public int categoryId3 { set; get; }
        public string categoryName { get; set; }
        public int searchType { get; set; }
    }
}
