/*
 * Collects the operations added to one workplace and reports its time span, recomputed on each
 * read of Zacatek or Konec by a scan of the list that counts only operations whose Pracoviste
 * equals Nazev. NaplnTreeviewPracovisti lists workplaces in order of Zacatek.
 */
using System;
using System.Collections.Generic;

namespace GanttChart
{
    public class Pracoviste
    {
        private string nazev;
        public string Nazev { get { return nazev; } set { nazev = value; } }
        /// <summary>
        /// Polozky hands out this list itself, so additions made through it count too; duplicates
        /// are kept.
        /// </summary>
        List<Polozka> procesy = new List<Polozka>();
        //metoda přidá proces
        public void PridaniProcesu(Polozka proces)
        {
            procesy.Add(proces);
        }
        //konstruktor nastaví název
        public Pracoviste(string nazev)
        {
            Nazev = nazev;
        }
        //vrátí pole polozek(všechny procesy, v kterých je dané pracoviště)
        public List<Polozka> Polozky { get { return procesy; } }
        //vrátí první operaci na daném pracovisti
        public DateTime Zacatek { get { return NalezeniZacatkuPracoviste(); } }
        //vrátí poslední operaci na daném pracovisti
        public DateTime Konec { get { return NalezeniKoncePracoviste(); } }

        DateTime NalezeniZacatkuPracoviste()
        {
            // With no matching operation the start stays at 1 January 2100 and the end at 1
            // January 1860, so such a workplace sorts after any with an earlier start.
            DateTime vysledek = new DateTime(2100,1,1);
            for (int i = 0; i < procesy.Count; i++)
            {
                if (procesy[i].Zacatek < vysledek && procesy[i].Pracoviste == Nazev)
                {
                    vysledek = procesy[i].Zacatek;
                }
            }
            return vysledek;
        }
        DateTime NalezeniKoncePracoviste()
        {
            DateTime vysledek = new DateTime(1860, 1, 1);
            for (int i = 0; i < procesy.Count; i++)
            {
                if (procesy[i].Konec > vysledek && procesy[i].Pracoviste == Nazev)
                {
                    vysledek = procesy[i].Konec;
                }
            }
            return vysledek;
        }
    }
}
