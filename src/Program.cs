using System;
using System.Linq;
using System.Windows.Forms;

namespace NsfToPstConvertor
{
    static class Program
    {
        // Read by ConvertForm.OPENFILE: list only folders and calendar views, and with isAllSelected
        // the transcript views too.
        public static bool isFolder;
        public static bool isAllSelected;
        // Shown when an export has finished.
        public static string MESS = "Export completed.";

        // NsfToPstConvertor.exe <database.nsf> [--folders] [--all]
        [STAThread]
        static void Main(string[] args)
        {
            isFolder = args.Contains("--folders");
            isAllSelected = args.Contains("--all");
            ConvertForm form = new ConvertForm();
            form.GNSF = args[0];
            Application.Run(form);
        }
    }
}
