using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace GanttChart
{
    /// <summary>
    /// Helpers over an order's operation list; indexes are into Polozky and are not range checked.
    /// </summary>
    public class OperacesPolozkami
    {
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
            // does, i runs past the list and indexing throws.
            if (Convert.ToInt32((zakazky[cisloZakazky].Polozky[i].Zacatek - zakazky[cisloZakazky].Polozky[j - 1].Konec).TotalMinutes) < 0)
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
            FormattedText tempTextHodiny = new FormattedText(
                 text, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight,
                 new Typeface("Arial"), velikost, Brushes.Black);
            // Rounded to whole pixels; callers centring text inherit up to half a pixel error.
            return Convert.ToInt32(tempTextHodiny.Width);
        }
        //metoda vrátí výšku textu
        public int VratVyskuTextu(string text, int velikost)
        {
            FormattedText tempTextHodiny = new FormattedText(
                 text, System.Globalization.CultureInfo.GetCultureInfo("en-us"), System.Windows.FlowDirection.LeftToRight,
                 new Typeface("Arial"), velikost, Brushes.Black);
            return Convert.ToInt32(tempTextHodiny.Height);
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
