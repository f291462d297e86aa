/*
 * Starts a Windows Forms program. log4net is set up from the application configuration, and the
 * single argument must name an existing folder. A window built over a FolderReader of that folder
 * then runs until it is closed. Exit codes are 2 for bad usage, 1 when an exception escapes and 0
 * otherwise.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using log4net.Config;

namespace MailForensicsApp
{
    /// <summary>
    /// The start: `app.exe <folder>` reads the folder's items and opens the window over them.
    /// </summary>
    public static class Program
    {
        private const string CLASS_NAME = "Program";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] p_arrArgs)
        {
            XmlConfigurator.Configure();
            if (p_arrArgs.Length != 1 || !Directory.Exists(p_arrArgs[0]))
            {
                Console.Error.WriteLine("usage: app.exe <folder>");
                return 2;
            }
            try
            {
                Application.EnableVisualStyles();
                Application.Run(new MainForm(p_arrArgs[0], new FolderReader(p_arrArgs[0])));
                return 0;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(CLASS_NAME).Error(CLASS_NAME + "->Main", ex);
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
