/*
 * Holds one planned operation: its order, product, operation number and workplace, planned and
 * actual start and end, three integers, a note, four Barva bytes and two display flags, each
 * behind a plain get/set property. OperacesPolozkami groups and sorts these objects, counts and
 * lays out rows from the two flags, and writes the first sixteen values to CSV in constructor
 * order, reading them back by position.
 */
using System;

namespace GanttChart
{
    public class Polozka
    {
        /// <summary>
        /// Order name: OperacesPolozkami groups rows by it, Zakazka.Zacatek and Konec skip an
        /// operation whose value differs from that order's Nazev, and ToString returns it.
        /// </summary>
        private string zakazka;
        private string vyrobek;
        private string cisloOperace;
        /// <summary>
        /// Workplace name, the grouping key of SeradListZacatekPracoviste and the value
        /// Pracoviste.Zacatek and Konec compare with their Nazev.
        /// </summary>
        private string pracoviste;
        /// <summary>
        /// Planned times; rows are sorted by zacatek, and the chart range takes the earlier of
        /// zacatek and zacatekSkutecny and the later of konec and konecSkutecny.
        /// </summary>
        private DateTime zacatek;
        private DateTime konec;
        private DateTime zacatekSkutecny;
        private DateTime konecSkutecny;
        /// <summary>
        /// Written with the invariant culture and read back with int.Parse, so one non-integer in
        /// the file makes the whole load fail.
        /// </summary>
        private int hotovo;
        private int priorita;
        private int pocetKusu;
        private string poznamka;
        /// <summary>
        /// Saved in A, R, G, B order and read back with byte.Parse, so a value outside 0 to 255 in
        /// the file fails the load.
        /// </summary>
        private byte barvaA;
        private byte barvaR;
        private byte barvaG;
        private byte barvaB;
        /// <summary>
        /// An operation gets a row under its order only when both flags are true;
        /// SchovatZvolenouZakazku sets zobrazeni2 for a whole order at once, and a CSV load sets
        /// both to true.
        /// </summary>
        private bool zobrazeni;
        private bool zobrazeni2;
        /// <summary>
        /// Konstruktor nastaví argumenty
        /// </summary>        
        public Polozka(string zakazka, string vyrobek, string cisloOperace, string pracoviste, DateTime zacatek, DateTime konec, DateTime zacatekSkutecny, DateTime konecSkutecny, int hotovo, int priorita, int pocetKusu, string poznamka, byte barvaA, byte barvaR, byte barvaG, byte barvaB, bool zobrazeni, bool zobrazeni2)
        {
            // Stores every argument as given, without checks; the first sixteen parameters are the
            // CSV columns in order, so reordering them breaks RychleNacti.
            this.zakazka = zakazka;
            this.vyrobek = vyrobek;
            this.cisloOperace = cisloOperace;
            this.pracoviste = pracoviste;
            this.zacatek = zacatek;
            this.konec = konec;
            this.zacatekSkutecny = zacatekSkutecny;
            this.konecSkutecny = konecSkutecny;
            this.hotovo = hotovo;
            this.priorita = priorita;
            this.pocetKusu = pocetKusu;
            this.poznamka = poznamka;
            this.barvaA = barvaA;
            this.barvaR = barvaR;
            this.barvaG = barvaG;
            this.barvaB = barvaB;
            this.zobrazeni = zobrazeni;
            this.zobrazeni2 = zobrazeni2;
        }
        /// <summary>
        /// prepsáni výpisu
        /// </summary>        
        public override string ToString()
        {
            // Any text conversion of an operation yields just its order name, so operations of one
            // order print alike.
            return zakazka;
        }

        /// <summary>
        /// The setter only assigns: the operation stays in any Zakazka list it was added to, but
        /// that order's Zacatek and Konec ignore it once the names differ.
        /// </summary>
        public string Zakazka
        {
            get
            {
                return zakazka;
            }
            set
            {
                zakazka = value;
            }
        }
        public string Vyrobek
        {
            get
            {
                return vyrobek;
            }
            set
            {
                vyrobek = value;
            }
        }
        public string CisloOperace
        {
            get
            {
                return cisloOperace;
            }
            set
            {
                cisloOperace = value;
            }
        }
        public string Pracoviste
        {
            get
            {
                return pracoviste;
            }
            set
            {
                pracoviste = value;
            }
        }
        public DateTime Zacatek
        {
            get
            {
                return zacatek;
            }
            set
            {
                zacatek = value;
            }
        }
        public DateTime Konec
        {
            get
            {
                return konec;
            }
            set
            {
                konec = value;
            }
        }
        public DateTime ZacatekSkutecny
        {
            get
            {
                return zacatekSkutecny;
            }
            set
            {
                zacatekSkutecny = value;
            }
        }
        public DateTime KonecSkutecny
        {
            get
            {
                return konecSkutecny;
            }
            set
            {
                konecSkutecny = value;
            }
        }
        public int Hotovo
        {
            get
            {
                return hotovo;
            }
            set
            {
                hotovo = value;
            }
        }
        public int Priorita
        {
            get
            {
                return priorita;
            }
            set
            {
                priorita = value;
            }
        }
        public int PocetKusu
        {
            get
            {
                return pocetKusu;
            }
            set
            {
                pocetKusu = value;
            }
        }
        public string Poznamka
        {
            get
            {
                return poznamka;
            }
            set
            {
                poznamka = value;
            }
        }
        public byte BarvaA
        {
            get
            {
                return barvaA;
            }
            set
            {
                barvaA = value;
            }
        }
        public byte BarvaR
        {
            get
            {
                return barvaR;
            }
            set
            {
                barvaR = value;
            }
        }
        public byte BarvaG
        {
            get
            {
                return barvaG;
            }
            set
            {
                barvaG = value;
            }
        }
        public byte BarvaB
        {
            get
            {
                return barvaB;
            }
            set
            {
                barvaB = value;
            }
        }
        public bool Zobrazeni
        {
            get
            {
                return zobrazeni;
            }
            set
            {
                zobrazeni = value;
            }
        }
        public bool Zobrazeni2
        {
            get
            {
                return zobrazeni2;
            }
            set
            {
                zobrazeni2 = value;
            }
        }
    }
}
