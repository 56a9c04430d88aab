/*
 * Keeps the list of orders and lets callers append an order or overwrite every field of one
 * operation, addressed by an order index and an operation index within that order. In the order
 * chart mode, the main window clears this list on each redraw and refills it by grouping
 * operations by order number, so the indices refer to the orders as last drawn.
 */
using GanttChart;
using System;
using System.Collections.Generic;

namespace GanttChartSoftware
{
    /// <summary>
    /// Třída spravující s procesy v jednotlivých zakázkách.
    /// </summary>
    public class OperaceZakazek
    {

        /// <summary>
        /// List všech zakázek, které jsou aktuálně v systému založeny.
        /// </summary>
        public List<Zakazka> list_zakazek { get; set; }

        /// <summary>
        /// Konstruktor spravující založení zakázek.
        /// </summary>
        public OperaceZakazek()
        {
            // Starts empty; the setter is public, so callers may replace the whole list.
            this.list_zakazek = new List<Zakazka>();
        }

        /// <summary>
        /// Metoda spravující založení nové zakázky.
        /// </summary>
        #region Založení nové zakázky
        public void PridaniZakazky(Zakazka zakazka)
        {
            // Duplicates are not checked, so adding the same order twice gives two entries; the
            // main window clears the list before each refill to avoid this.
            list_zakazek.Add(zakazka);
        }
        #endregion

        /// <summary>
        /// Metoda spravující úpravu a uložení upravených údajů o procesu v zakázce.
        /// </summary>
        #region UpravaPolozky
        public void UpravaPolozky(int zvolenaZakazka, int zvolenaPolozka, string zakazka,
                                string vyrobek, string cisloOperace, string pracoviste,
                                DateTime zacatek, DateTime konec,
                                DateTime zacatekSkutecny, DateTime konecSkutecny, int hotovo,
                                int priorita, int pocetKusu, string poznamka,
                                byte barvaA, byte barvaR, byte barvaG, byte barvaB)
        {
            // The List indexer throws ArgumentOutOfRangeException if zvolenaZakazka is negative or
            // not below the order count; no field is changed in that case.
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Zakazka = zakazka;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Vyrobek = vyrobek;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].CisloOperace = cisloOperace;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Pracoviste = pracoviste;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Zacatek = zacatek;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Konec = konec;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].ZacatekSkutecny = zacatekSkutecny;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].KonecSkutecny = konecSkutecny;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Hotovo = hotovo;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Priorita = priorita;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].PocetKusu = pocetKusu;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].Poznamka = poznamka;
            // The colour is kept as four separate alpha, red, green and blue bytes.
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].BarvaA = barvaA;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].BarvaR = barvaR;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].BarvaG = barvaG;
            list_zakazek[zvolenaZakazka].Polozky[zvolenaPolozka].BarvaB = barvaB;
        }
        #endregion
    }
}
