/*
 * Turns a semicolon-separated sales export into one row of totals per register and Z closing, then
 * writes those rows to a CSV file. The form reads its file paths from the static fields of Program
 * and writes any chosen path back there. Open enables Import only when the file exists, a finished
 * Import enables Save, and a successful Save closes the window. Import fills MeineDaten and Save
 * reads it. While parsing, the current register and date carry over from line to line, so each
 * detail record lands in the totals of the Z record above it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace de.pelmetix.apps.Berichtstabelle_V1
{
    public partial class Berichtstabelle : Form
    {
        /// <summary>
        /// Totals keyed first by register number, then by the date and time of the Z record, with
        /// one MyDataSet per pair.
        /// </summary>
        private Dictionary<int, Dictionary<DateTime, MyDataSet>> MeineDaten { get; set; }
        /// <summary>
        /// Raw lines of the most recent import; each Import click clears and refills it.
        /// </summary>
        private List<string> Importliste { get; set; }
        private bool importedData = false;

        public Berichtstabelle()
        {
            InitializeComponent();
        }

        // FormLoad
        // erstmal die letzte verwendete Datei anzeigen.
        private void Berichtstabelle_Load(object sender, EventArgs e)
        {
            // The paths come from the settings that Program.Main reads before it creates the form,
            // and presetting the dialogs makes them open on the last files used.
            tbImport.Text = Program.importFile;
            tbExport.Text = Program.exportFile;
            openVComFile.FileName = Program.importFile;
            saveExport.FileName = Program.exportFile;

            // Both collections are created once here, and later imports clear and reuse them.
            Importliste = new List<string>();
            MeineDaten = new Dictionary<int, Dictionary<DateTime, MyDataSet>>();
        }

        // FileDialog von Vectron
        private void bOpen_Click(object sender, EventArgs e)
        {
            if (openVComFile.ShowDialog() == DialogResult.OK)
            {
                tbImport.Text = openVComFile.FileName;
                Program.importFile = openVComFile.FileName;
            }
            // This check also runs when the dialog is cancelled, so an existing earlier path
            // enables Import as well.
            if (File.Exists(Program.importFile))
            {
                bImport.Enabled = true;
                importedData = false;
                // Picking a file invalidates the last import, so Save stays off until Import runs
                // again.
                bSave.Enabled = false;
            }
        }

        // Datei einlesen
        private void bImport_Click(object sender, EventArgs e)
        {
            // Vectron-Datei komplett einlesen.
            try
            {
                // After a failed read the message is shown, and the totals and Save stay as they
                // were.
                Importliste.Clear();
                Importliste.AddRange(File.ReadAllLines(Program.importFile));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Totals of an earlier import are replaced, not added to.
            MeineDaten.Clear();

            pBarInput.Minimum = 0;
            // The bar moves one step per line of the file, whether or not the line yields data.
            pBarInput.Maximum = Importliste.Count();
            pBarInput.Value = 0;
            pBarInput.Step = 1;

            // The current Z key. Detail lines are written into the entry of the last Z record
            // above them, so the order of lines in the file matters.
            DateTime datumsschluessel = new DateTime();
            int kassenschluessel = 0;

            // Vectron-Datei in eine Liste der Tageswerte wandeln
            foreach (string line in Importliste)
            {
                // A line with several ';' fields is a header record, and a line without any ';' is
                // a single detail record.
                string[] tmp = line.Split(';');
                if (tmp.Length > 1) // ein Satz
                {
                    // ersmal die Vectron Felder mit benannten Feldern haben ...
                    Dictionary<string, string> dataset = new Dictionary<string, string>();
                    foreach (string str in tmp)
                    {
                        // Each field has the form "name,value" and is split at the first comma
                        // only, so a value may contain commas. Field names must be unique within a
                        // line, or Add throws.
                        string[] tmp2 = str.Split(new char[] { ',' }, 2);
                        dataset.Add(tmp2[0], tmp2[1]);
                    }
                    // für Kassenschlüsselbildung interresant: Feld 21 == Z egal
                    // für Datumsschlüsselbildung interresant: Felder 22 und 23 egal
                    string dategrp = dataset["22"] + " " + dataset["23"];
                    // Only Z records open a new key, and other header records are parsed and then
                    // dropped. Fields 22 and 23 are joined with a space and read as one date and
                    // time in the current culture, and field 10 gives the register number.
                    if (dataset["21"] == "Z") // Z-Summensatz
                    {
                        datumsschluessel = Convert.ToDateTime(dategrp);
                        kassenschluessel = Convert.ToInt32(dataset["10"]);

                        if (!MeineDaten.ContainsKey(kassenschluessel))
                        {
                            MeineDaten.Add(kassenschluessel, new Dictionary<DateTime, MyDataSet>());
                        }
                        // Add throws if this register already has a Z record with the same date
                        // and time.
                        MeineDaten[kassenschluessel].Add(datumsschluessel, new MyDataSet());
                        MeineDaten[kassenschluessel][datumsschluessel].KassenNr = kassenschluessel;
                    }
                }
                // der Schlüssel besteht aus Datum und Kasse ... weil ohne Datum reicht nicht muss
                // man auch erst im aktuellen Z-Satz nachschauen.
                else  // mehrere Sätze
                {
                    // Splits into at most four parts: record class, a second part, record type,
                    // and a payload that keeps any further commas.
                    string[] dataline = tmp[0].Split(new char[] { ',' }, 4);
                    // 6 sind die basic Datensätze, alles andere sind Including Headers
                    if (dataline[0] == "6")  // Datensatz
                    {
                        string satzart = dataline[2];
                        // Each case reads a payload of the form "tag:count/value" and acts only on
                        // its tag. Results are assigned, not added, so a later record of the same
                        // type under one Z key replaces the earlier one. For "CC:3/45" the count
                        // is 3 and the value is 45.
                        switch (satzart)
                        {
                            case "582": // Zwischensraum
                                string[] zzaehler = dataline[3].Split(':');
                                if (zzaehler[0] == "CA")
                                {
                                    // This case takes the part before '/', so "CA:17/x" gives a
                                    // counter of 17.
                                    int zzwert = Convert.ToInt32(zzaehler[1].Split('/')[0]);
                                    MeineDaten[kassenschluessel][datumsschluessel].ZZaehler = zzwert;
                                }
                                break;
                            case "80": // Zwischensummensatz 1
                                string[] t1 = dataline[3].Split(':');
                                if (t1[0] == "CC")
                                {
                                    // Convert.ToDecimal uses the current culture, so the decimal
                                    // separator in the file must match it.
                                    decimal t1wert = Convert.ToDecimal(t1[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT1 = t1wert;
                                }
                                break;
                            case "81":
                                string[] t2 = dataline[3].Split(':');
                                if (t2[0] == "CC")
                                {
                                    decimal t2wert = Convert.ToDecimal(t2[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT2 = t2wert;
                                }
                                break;
                            case "82": // Zwischensummensatz 3
                                string[] t3 = dataline[3].Split(':');
                                if (t3[0] == "CC")
                                {
                                    decimal t3wert = Convert.ToDecimal(t3[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT3 = t3wert;
                                }
                                break;
                            case "83":
                                string[] t4 = dataline[3].Split(':');
                                if (t4[0] == "CC")
                                {
                                    decimal t4wert = Convert.ToDecimal(t4[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT4 = t4wert;
                                }
                                break;
                            case "84":
                                string[] t5 = dataline[3].Split(':');
                                if (t5[0] == "CC")
                                {
                                    decimal t5wert = Convert.ToDecimal(t5[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT5 = t5wert;
                                }
                                break;
                            case "85":
                                string[] t6 = dataline[3].Split(':');
                                if (t6[0] == "CC")
                                {
                                    decimal t6wert = Convert.ToDecimal(t6[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT6 = t6wert;
                                }
                                break;
                            case "86":
                                string[] t7 = dataline[3].Split(':');
                                if (t7[0] == "CC")
                                {
                                    decimal t7wert = Convert.ToDecimal(t7[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].BruttoT7 = t7wert;
                                }
                                break;
                            case "321":  // Zahlart 1 = Bar
                                string[] zart1 = dataline[3].Split(':');
                                if (zart1[0] == "CC")
                                {
                                    decimal zart1wert = Convert.ToDecimal(zart1[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].SollBar = zart1wert;
                                }
                                break;
                            case "322":  // Zahlart 2 = Kredit
                                string[] zart2 = dataline[3].Split(':');
                                if (zart2[0] == "CC")
                                {
                                    decimal zart2wert = Convert.ToDecimal(zart2[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].SollKredit = zart2wert;
                                }
                                break;
                            case "323":  // Zahlart 3 = Gutschein
                                string[] zart3 = dataline[3].Split(':');
                                if (zart3[0] == "CC")
                                {
                                    decimal zart3wert = Convert.ToDecimal(zart3[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].SollGutschein = zart3wert;
                                }
                                break;
                            case "324":  // Zahlart 4 = EC
                                string[] zart4 = dataline[3].Split(':');
                                if (zart4[0] == "CC")
                                {
                                    decimal zart4wert = Convert.ToDecimal(zart4[1].Split('/')[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].SollEC = zart4wert;
                                }
                                break;
                            case "262":  // Einzahlung
                                string[] zin = dataline[3].Split(':');
                                if (zin[0] == "CC")
                                {
                                    // Deposit and payout records keep both halves: the count goes
                                    // to the Anzahl field and the amount to the Wert field.
                                    string[] strAnz_Wert = zin[1].Split('/');
                                    int anz = Convert.ToInt32(strAnz_Wert[0]);
                                    decimal wert = Convert.ToDecimal(strAnz_Wert[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].AnzahlEinzahlungen = anz;
                                    MeineDaten[kassenschluessel][datumsschluessel].WertEinzahlungen = wert;
                                }
                                break;
                            case "877":  // Auszahlung
                                string[] zout = dataline[3].Split(':');
                                if (zout[0] == "CC")
                                {
                                    string[] strAnz_Wert = zout[1].Split('/');
                                    int anz = Convert.ToInt32(strAnz_Wert[0]);
                                    decimal wert = Convert.ToDecimal(strAnz_Wert[1]);
                                    MeineDaten[kassenschluessel][datumsschluessel].AnzahlAuszahlungen = anz;
                                    MeineDaten[kassenschluessel][datumsschluessel].WertAuszahlungen = wert;
                                }
                                break;
                        } // satztyp
                    } // datensatz
                } // Sätze
                pBarInput.PerformStep();
            } // foreach
            // Save is enabled only after every line has been parsed without an exception.
            importedData = true;
            bSave.Enabled = true;
        }

        private void bSaveFileDlg_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps the previous export path.
            if (saveExport.ShowDialog() == DialogResult.OK)
            {
                tbExport.Text = saveExport.FileName;
                Program.exportFile = saveExport.FileName;
            }
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            pbExport.Minimum = 0;
            // The bar steps once per register, not once per row, because PerformStep sits in the
            // outer loop.
            pbExport.Maximum = MeineDaten.Count;
            pbExport.Step = 1;
            try
            {
                // This StreamWriter constructor replaces any existing file at the path.
                using (StreamWriter sw = new StreamWriter(Program.exportFile))
                {
                    foreach (int key in MeineDaten.Keys)
                    {
                        foreach (DateTime dkey in MeineDaten[key].Keys)
                        {
                            // Each row is register;date;time followed by the MyDataSet fields,
                            // which begin with the register again. The short date and time formats
                            // follow the current culture.
                            sw.WriteLine(key.ToString() +
                                          ";" + dkey.ToShortDateString() +
                                          ";" + dkey.ToShortTimeString() +
                                          ";" + MeineDaten[key][dkey].ToString());
                        }
                        pbExport.PerformStep();
                    }
                }
            }
            catch (Exception ex)
            {
                // The window stays open, so another path can be chosen.
                MessageBox.Show(ex.Message);
                return;
            }
            // Closing the main form ends Application.Run, and ApplicationExit then writes the
            // settings.
            this.Close();
        }
    }
}
