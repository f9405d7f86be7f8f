/*
 * Starts the application after loading the last used paths and four integer settings from a
 * key=value file in the user's application data folder, and writes all of them back when the
 * application exits. The form reads and updates the static path fields, so whatever it stores
 * there is saved at exit.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace de.pelmetix.apps.Berichtstabelle_V1
{
    static class Program
    {
        public static string importFile = "";
        public static string exportFile = "";
        public static int fwBar = 1;
        public static int fwEC = 3;
        public static int fwGutschein = 2;
        public static int fwKredit = 4;

        const string cSETTINGS = "Berichtssettings.ini";
        const string cIMPORT = "ImportFile";
        const string cEXPORT = "ExportFile";
        const string cFW_BAR = "Finanzweg Bar";
        const string cFW_EC = "Finanzweg EC";
        const string cFW_GUTSCHEIN = "Finanzweg Gutschein";
        const string cFW_KREDIT = "Finanzweg Kredit";


        private static string settings = "";
        [STAThread]
        static void Main()
        {
            // The folder and an empty file are created first, so the reader below always finds a
            // file.
            settings = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Berichtstabelle";
            if (!Directory.Exists(settings))
            {
                Directory.CreateDirectory(settings);
            }
            settings += "\\" + cSETTINGS;
            if (!File.Exists(settings))
            {
                File.Create(settings).Dispose();
            }
            try
            {
                string line;
                using (StreamReader sr = new StreamReader(settings))
                {
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine();
                        // Splitting at every '=' cuts a value at its first '='. Lines without '='
                        // and unknown keys are ignored.
                        string[] split = line.Split('=');
                        if (split.Length > 1)
                        {
                            switch (split[0])
                            {
                                case cIMPORT:
                                    importFile = split[1];
                                    break;
                                case cEXPORT:
                                    exportFile = split[1];
                                    break;
                                case cFW_BAR:
                                    // A non-numeric value throws, the message is shown, and the
                                    // lines after it are not read, so later keys keep their
                                    // defaults.
                                    fwBar = Convert.ToInt32(split[1]);
                                    break;
                                case cFW_EC:
                                    fwEC = Convert.ToInt32(split[1]);
                                    break;
                                case cFW_GUTSCHEIN:
                                    fwGutschein = Convert.ToInt32(split[1]);
                                    break;
                                case cFW_KREDIT:
                                    fwKredit = Convert.ToInt32(split[1]);
                                    break;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Registered before Run, so the settings are saved when the message loop ends.
            Application.ApplicationExit += new EventHandler(OnProgramExit);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Berichtstabelle());
        }

        private static void OnProgramExit(object sender, EventArgs e)
        {
            try
            {
                // Rewrites the whole file with all six keys, so any other lines in it are lost.
                using (StreamWriter sw = new StreamWriter(settings))
                {
                    sw.WriteLine(cIMPORT + "=" + importFile);
                    sw.WriteLine(cEXPORT + "=" + exportFile);
                    sw.WriteLine(cFW_BAR + "="+fwBar.ToString());
                    sw.WriteLine(cFW_EC + "=" + fwEC.ToString());
                    sw.WriteLine(cFW_GUTSCHEIN + "=" + fwGutschein.ToString());
                    sw.WriteLine(cFW_KREDIT + "=" + fwKredit.ToString());

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
