using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.VisualBasic.FileIO;

namespace GanttChart
{
    /// <summary>
    /// Helpers over an order's operation list; indexes are into Polozky and are not range checked.
    /// </summary>
    public class OperacesPolozkami
    {
        //výška řádku diagramu (velikostMrizkyY hlavního okna), kterou má i každý řádek stromu
        const int vyskaRadku = 24;

        //seznam všech operací plánu
        public List<Polozka> list_polozek { get; set; }

        //konstruktor založí prázdný seznam operací
        public OperacesPolozkami()
        {
            this.list_polozek = new List<Polozka>();
        }

        //metoda seřadí operace po zakázkách podle jejich začátku, v zakázce podle začátku operací
        public void SeradListZacatekZakazka()
        {
            SeradList(p => p.Zakazka);
        }

        //metoda seřadí operace po pracovištích podle jejich začátku, na pracovišti podle začátku operací
        public void SeradListZacatekPracoviste()
        {
            SeradList(p => p.Pracoviste);
        }

        void SeradList(Func<Polozka, string> skupina)
        {
            // Groups tied on their start are ordered by name, so the rows stay in the same order
            // on every redraw.
            list_polozek = list_polozek.GroupBy(skupina).OrderBy(g => g.Min(p => p.Zacatek)).ThenBy(g => g.Key, StringComparer.Ordinal)
                .SelectMany(g => g.OrderBy(p => p.Zacatek)).ToList();
        }

        //metoda vrátí půlnoc před nejdřívějším plánovaným nebo skutečným začátkem (prázdný plán: dnešní půlnoc)
        public DateTime NalezeniNejmladsiPolozky()
        {
            if (list_polozek.Count == 0) return DateTime.Today;
            return list_polozek.Min(p => p.Zacatek < p.ZacatekSkutecny ? p.Zacatek : p.ZacatekSkutecny).Date;
        }

        //metoda vrátí půlnoc po nejpozdějším plánovaném nebo skutečném konci (prázdný plán: příští půlnoc)
        public DateTime NalezeniNejstarsiPolozky()
        {
            if (list_polozek.Count == 0) return DateTime.Today.AddDays(1);
            return list_polozek.Max(p => p.Konec > p.KonecSkutecny ? p.Konec : p.KonecSkutecny).Date.AddDays(1);
        }

        //metoda vrátí počet řádků diagramu zakázek: zakázky a jejich zobrazené operace
        public int NalezeniPoctuPolozek()
        {
            return list_polozek.Select(p => p.Zakazka).Distinct().Count() + list_polozek.Count(p => p.Zobrazeni && p.Zobrazeni2);
        }

        //metoda vrátí počet pracovišť, každé má v diagramu jeden řádek
        public int NalezeniPoctuPracovist()
        {
            return list_polozek.Select(p => p.Pracoviste).Distinct().Count();
        }

        //metoda vrátí index operace v datagridu na řádku diagramu zakázek (od 1), -1 pro řádek zakázky nebo za koncem
        public int VratIndexPolozky(int radek, List<Zakazka> zakazky)
        {
            int index;
            NalezeniRadku(radek, zakazky, out index);
            return index;
        }

        //metoda na řádku zakázky skryje její operace, nebo je znovu zobrazí, jsou-li skryté
        public void SchovatZvolenouZakazku(int radek, List<Zakazka> zakazky)
        {
            int index;
            Zakazka zakazka = NalezeniRadku(radek, zakazky, out index);
            if (zakazka == null || index >= 0) return;
            bool zobrazit = !zakazka.Polozky.Any(p => p.Zobrazeni2);
            foreach (Polozka polozka in zakazka.Polozky)
                polozka.Zobrazeni2 = zobrazit;
        }

        // Walks the rows as Vykreslovani.VykresleniZakazky draws them and returns the order the
        // row belongs to (null past the end); index is the grid index of the operation on the row,
        // or -1 on the order's own row.
        Zakazka NalezeniRadku(int radek, List<Zakazka> zakazky, out int index)
        {
            int aktualniRadek = 1;
            int indexDatagridu = 0;
            index = -1;
            foreach (Zakazka zakazka in zakazky.OrderBy(o => o.Zacatek))
            {
                if (aktualniRadek++ == radek) return zakazka;
                foreach (Polozka polozka in zakazka.Polozky.Where(p => p.Zobrazeni && p.Zobrazeni2))
                {
                    if (aktualniRadek++ == radek)
                    {
                        index = indexDatagridu;
                        return zakazka;
                    }
                    indexDatagridu++;
                }
            }
            return null;
        }

        //metoda naplní strom zakázkami a pod každou jejími zobrazenými operacemi, v pořadí řádků diagramu
        public void NaplnTreeviewZakazkami(TreeView treeView, List<Zakazka> zakazky)
        {
            foreach (Zakazka zakazka in zakazky.OrderBy(o => o.Zacatek))
            {
                treeView.Items.Add(new TreeViewItem { Header = zakazka.Nazev, Height = vyskaRadku });
                foreach (Polozka polozka in zakazka.Polozky.Where(p => p.Zobrazeni && p.Zobrazeni2))
                    treeView.Items.Add(new TreeViewItem { Header = polozka.CisloOperace, Height = vyskaRadku });
            }
        }

        //metoda naplní strom pracovišti v pořadí řádků diagramu
        public void NaplnTreeviewPracovisti(TreeView treeView, List<Pracoviste> pracoviste)
        {
            foreach (Pracoviste jednoPracoviste in pracoviste.OrderBy(o => o.Zacatek))
                treeView.Items.Add(new TreeViewItem { Header = jednoPracoviste.Nazev, Height = vyskaRadku });
        }

        //metoda uloží operace do souboru CSV, jeden řádek na operaci, hodnoty oddělené středníkem
        public void RychleUloz(string cesta)
        {
            File.WriteAllLines(cesta, list_polozek.Select(p => string.Join(";", new object[] {
                p.Zakazka, p.Vyrobek, p.CisloOperace, p.Pracoviste,
                p.Zacatek, p.Konec, p.ZacatekSkutecny, p.KonecSkutecny,
                p.Hotovo, p.Priorita, p.PocetKusu, p.Poznamka,
                p.BarvaA, p.BarvaR, p.BarvaG, p.BarvaB }.Select(HodnotaCsv))));
        }

        // Every value is quoted, with its quotes doubled, so that ';' and line breaks in a note
        // survive; dates use the round-trip format, independent of the culture.
        static string HodnotaCsv(object hodnota)
        {
            string text = hodnota is DateTime ? ((DateTime)hodnota).ToString("o", CultureInfo.InvariantCulture)
                : Convert.ToString(hodnota, CultureInfo.InvariantCulture);
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        //metoda nahradí operace operacemi ze souboru CSV uloženého metodou RychleUloz; chyby předá volajícímu
        public void RychleNacti(string cesta)
        {
            List<Polozka> nactene = new List<Polozka>();
            using (TextFieldParser parser = new TextFieldParser(cesta))
            {
                parser.SetDelimiters(";");
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;
                while (!parser.EndOfData)
                {
                    string[] h = parser.ReadFields();
                    CultureInfo c = CultureInfo.InvariantCulture;
                    nactene.Add(new Polozka(h[0], h[1], h[2], h[3],
                        DateTime.Parse(h[4], c, DateTimeStyles.RoundtripKind), DateTime.Parse(h[5], c, DateTimeStyles.RoundtripKind),
                        DateTime.Parse(h[6], c, DateTimeStyles.RoundtripKind), DateTime.Parse(h[7], c, DateTimeStyles.RoundtripKind),
                        int.Parse(h[8], c), int.Parse(h[9], c), int.Parse(h[10], c), h[11],
                        byte.Parse(h[12], c), byte.Parse(h[13], c), byte.Parse(h[14], c), byte.Parse(h[15], c), true, true));
                }
            }
            // Replaced only once the whole file has been read, so a faulty file keeps the plan.
            list_polozek.Clear();
            list_polozek.AddRange(nactene);
        }

        //metoda najde čas konce nejpozdějšího procesu mezi 2 indexy
        public DateTime NalezeniMezikonce(int index1, int index2, int cisloZakazky, List<Zakazka> zakazka)
        {
            // Starts near DateTime.MinValue, so an empty range (index1 >= index2) returns that
            // value.
            DateTime mezikonec = new DateTime(1000);
            // index2 is exclusive.
            for (int j = index1; j < index2; j++)
            {
                if (zakazka[cisloZakazky].Polozky[j].Konec > mezikonec)
                    mezikonec = zakazka[cisloZakazky].Polozky[j].Konec;
            }
            return mezikonec;
        }
        //najde spojení bodu posledních procesů a čás pote kdy muže být poslední proces spustěn
        public int[] NalezniSpojeni(int i, int j, List<Zakazka> zakazky, int cisloZakazky)
        {
            // Steps i forward until operation i starts no earlier than operation j-1 ends; if none
            // does, it stops at the order's last operation.
            if (i < zakazky[cisloZakazky].Polozky.Count - 1 && Convert.ToInt32((zakazky[cisloZakazky].Polozky[i].Zacatek - zakazky[cisloZakazky].Polozky[j - 1].Konec).TotalMinutes) < 0)
            {
                i++;
                return NalezniSpojeni(i,j,zakazky,cisloZakazky);
            }
            // Returns the pair {predecessor index, first operation that may follow it}.
            return new[] {j-1, i };
        }
        //metoda vrátí délku textu
        public int VratSirkuTextu(string text, int velikost)
        {
            // Culture and font are fixed, so measured widths do not follow system settings.
            FormattedText formatovanyText = new FormattedText(
                 text, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight,
                 new Typeface("Arial"), velikost, Brushes.Black);
            // Rounded to whole pixels; callers centring text inherit up to half a pixel error.
            return Convert.ToInt32(formatovanyText.Width);
        }
        //metoda vrátí výšku textu
        public int VratVyskuTextu(string text, int velikost)
        {
            FormattedText formatovanyText = new FormattedText(
                 text, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight,
                 new Typeface("Arial"), velikost, Brushes.Black);
            return Convert.ToInt32(formatovanyText.Height);
        }
        //metoda vrátí spojnici do kdy kdy musí být operace(index2) operací(index1) dokončena
        public bool ZpusobSpojeni(int index1, int index2, int cisloZakazky, List<Zakazka> zakazka)
        {
            // Starts at 1, so true means every operation in [index1, index2) ends by the start of
            // index2.
            int kontroluSpojeni = 1;
            for (int j = index1; j < index2; j++)
            {
                if (zakazka[cisloZakazky].Polozky[index2].Zacatek >= zakazka[cisloZakazky].Polozky[j].Konec)
                    kontroluSpojeni++;            
            }
            if (kontroluSpojeni > (index2 - index1)) return true;
            return false;
        }
    }
}
