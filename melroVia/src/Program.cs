using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace melroVia
{
    static class Program
    {
        public static string _CurrentPath = "";
        public static string _UserId = "";
        public static string _ConncetPath = "";
        public static string _Close = "11";

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (args != null && args.Length > 0)
                {
                    _CurrentPath = Base64.FromBase64(args[0]);
                    _UserId = args[1];
                    _ConncetPath = Base64.FromBase64(args[2]);
                    _Close = args[3];
                }

                if (string.IsNullOrEmpty(_CurrentPath))
                {
                    _CurrentPath = Environment.CurrentDirectory + "\\CEF\\New\\";
                    _UserId = "new";
                }

                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开浏览器出错,请重新打开浏览器!");
                Log.WriteLog(ex);
            }
        }
    }
}
