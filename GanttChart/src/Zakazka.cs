/*
 * Groups the operations of one order under its name; Zacatek and Konec are recomputed on each read
 * by scanning the list, counting only operations whose Zakazka equals Nazev. OperacesPolozkami
 * orders its rows by Zacatek and walks Polozky in list order, showing those with both display
 * flags set.
 */
using System;
using System.Collections.Generic;

namespace GanttChart
{
    public class Zakazka
    {
        private string nazev;
        public string Nazev { get { return nazev; } set { nazev = value; } }
        
        private List<Polozka> procesy = new List<Polozka>();
        public Zakazka(string nazev)
        {
            Nazev = nazev;
        }
        public void PridaniProcesu(Polozka proces)
        {
            procesy.Add(proces);
        }
        public List<Polozka> Polozky { get { return procesy; } }
        public DateTime Zacatek { get { return NalezeniZacatkuZakazky(); } }
        public DateTime Konec { get { return NalezeniKonceZakazky(); } }
        DateTime NalezeniZacatkuZakazky()
        {
            // With an empty or non-matching list the start stays at 1 January 2100 and the end at
            // 1 January 1860, so such an order sorts after those with real operations.
            DateTime vysledek = new DateTime(2100, 1, 1);
            for (int i = 0; i < procesy.Count; i++)
            {
                if (procesy[i].Zacatek < vysledek && procesy[i].Zakazka == Nazev)
                {
                    vysledek = procesy[i].Zacatek;
                }
            }
            return vysledek;
        }
        DateTime NalezeniKonceZakazky()
        {
            DateTime vysledek = new DateTime(1860, 1, 1);
            for (int i = 0; i < procesy.Count; i++)
            {
                if (procesy[i].Konec > vysledek && procesy[i].Zakazka == Nazev)
                {
                    vysledek = procesy[i].Konec;
                }
            }
            return vysledek;
        }
    }
}
