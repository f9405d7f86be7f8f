/*
 * Holds the totals of one register for one Z closing and renders them as one semicolon-separated
 * row of the CSV export.
 */
namespace de.pelmetix.apps.Berichtstabelle_V1
{
    class MyDataSet
    {
        /// <summary>
        /// Filled from the "CA" record; every other total comes from a "CC" record.
        /// </summary>
        public int ZZaehler { get; set;}
        public int KassenNr { get; set; }
        public decimal BruttoT1 { get; set;}
        public decimal BruttoT2 { get; set;}
        public decimal BruttoT3 { get; set;}
        public decimal BruttoT4 { get; set;}
        public decimal BruttoT5 { get; set;}
        public decimal BruttoT6 { get; set;}
        public decimal BruttoT7 { get; set;}
        public int AnzahlEinzahlungen { get; set;}
        public decimal WertEinzahlungen { get; set;}
        public int AnzahlAuszahlungen { get; set;}
        public decimal WertAuszahlungen { get; set;}
        public decimal SollBar { get; set;}
        public decimal SollEC { get; set;}
        public decimal SollGutschein { get; set;}
        public decimal SollKredit { get; set;}
        /// <summary>
        /// Writes the fields in a fixed order, register first, each followed by ';', so the row
        /// ends with a separator. Numbers use the current culture's format, and fields no record
        /// set print as 0.
        /// </summary>
        public string ToString()
        {
            string tmp = "";
            tmp += KassenNr.ToString() + ";";
            tmp += ZZaehler.ToString() + ";";
            tmp += BruttoT1.ToString() + ";";
            tmp += BruttoT2.ToString() + ";";
            tmp += BruttoT3.ToString() + ";";
            tmp += BruttoT4.ToString() + ";";
            tmp += BruttoT5.ToString() + ";";
            tmp += BruttoT6.ToString() + ";";
            tmp += BruttoT7.ToString() + ";";
            tmp += AnzahlEinzahlungen.ToString() + ";";
            tmp += WertEinzahlungen.ToString() + ";";
            tmp += AnzahlAuszahlungen.ToString() + ";";
            tmp += WertAuszahlungen.ToString() + ";";
            tmp += SollBar.ToString() + ";";
            tmp += SollEC.ToString() + ";";
            tmp += SollGutschein.ToString() + ";";
            tmp += SollKredit.ToString() + ";";
            return tmp;
        }
    }
}
