/*
 * Holds a user's ID and name, plus a Mall that carries a logo and a name.
 */
namespace KfBrowser
{
    public class UserInfo
    {
        public string ID { get; set; }

        public string UserName { get; set; }

        public Mall Mall { get; set; }

    }

    public  class Mall 
    {
       
        public string Logo { get; set; }

        public string Mall_Name { get; set; }
    }

}
