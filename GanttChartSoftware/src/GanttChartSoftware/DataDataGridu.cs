using GanttChart;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace GanttChartSoftware
{
    /// <summary>
    /// Třída vyplňující datagrid.
    /// </summary>
    class DataDataGridu
    {
        /// <summary>
        /// Metoda, vyplňující datagrid daty ze seznamu. Data opověnovánutá jsou načtena do seznamu a ten je připojen k 
        /// jednotlivým prvkům datagridu.
        /// <param name="dataGrid"> Datagrid, do kterého se načítají data. </param>
        /// <param name="zakazky"> Zakázky, ze kterých se načítají data. </param>
        /// </summary>
        public DataDataGridu(DataGrid dataGrid, List<Zakazka> zakazky)
        {
            // Orders are sorted by start so grid rows follow the same order as the chart; the sort
            // makes a new list, so the caller's list keeps its order.
            zakazky = zakazky.OrderBy(o => o.Zacatek).ToList();
            List<Data> data = new List<Data>();

            for (int i = 0; i < zakazky.Count; i = i + 1)
            {
                for (int j = 0; j < zakazky[i].Polozky.Count; j = j + 1)
                {
                    // A row is shown only when both visibility flags are true; either flag being
                    // false hides it, which is how filtering and collapsing of an order both take
                    // effect here.
                    if (zakazky[i].Polozky[j].Zobrazeni == true && zakazky[i].Polozky[j].Zobrazeni2 == true)

                        data.Add(new Data { Zakazka = zakazky[i].Polozky[j].Zakazka,
                            Vyrobek = zakazky[i].Polozky[j].Vyrobek,
                            CisloOperace = zakazky[i].Polozky[j].CisloOperace,
                            Pracoviste = zakazky[i].Polozky[j].Pracoviste,
                            Zacatek = zakazky[i].Polozky[j].Zacatek,
                            Konec = zakazky[i].Polozky[j].Konec,
                            Hotovo= zakazky[i].Polozky[j].Hotovo,
                            Priorita = zakazky[i].Polozky[j].Priorita,
                            PocetKusu = zakazky[i].Polozky[j].PocetKusu,
                            SkutecnyZacatek = zakazky[i].Polozky[j].ZacatekSkutecny,
                            SkutecnyKonec = zakazky[i].Polozky[j].KonecSkutecny,
                            Details = zakazky[i].Polozky[j].Poznamka
                        }); 
                }
            }

            // The grid gets a fresh list each call, so rows are rebuilt from scratch rather than
            // updated in place.
            dataGrid.ItemsSource = data;
        }

        /// <summary>
        /// Třída, určující datovou strukturu pro zobrazení v datagridu.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Datum pro dataGrid, +číslo zakázky.
            /// </summary>
            public string Zakazka { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +číslo výrobku.
            /// </summary>
            public string Vyrobek { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +číslo operace.
            /// </summary>
            public string CisloOperace { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +číslo pracoviště.
            /// </summary>
            public string Pracoviste { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +datum začátku procesu.
            /// </summary>
            public DateTime Zacatek { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +datum skutečného začátku procesu.
            /// </summary>
            public DateTime SkutecnyZacatek { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +datum konce procesu.
            /// </summary>
            public DateTime Konec { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +datum skutečného konce procesu.
            /// </summary>
            public DateTime SkutecnyKonec { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +číslo hotovosti, v procentech.
            /// </summary>
            public int Hotovo { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +číslo priority.
            /// </summary>
            public int Priorita { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +počet kusů.
            /// </summary>
            public int PocetKusu { get; set; }

            /// <summary>
            /// Datum pro dataGrid, +Detailní popis procesu.
            /// </summary>
            public string Details { get; set; }

            /// <summary>
            /// Číslo, udávající, zda je text poznámky prázdný či nikoliv.
            /// </summary>
            public int ZobrazeniPoznamky
            {
                get
                {
                    // A null note is not equal to the empty string, so a null note still gets the
                    // 30-unit detail height.
                    if (Details == "")
                    {
                        return 0;
                    }
                    else
                    {
                        // Used as the row-details height, so a row with a note gets a 30-unit
                        // detail strip and a row without one gets none.
                        return 30;
                    }

                }
            }

            /// <summary>
            /// Text, vracející vypočtený výrobní čas.
            /// </summary>
            public string VyrobniCas
            {
                get
                {
                    // Days, hours and minutes are taken from the same span and joined, e.g. 1 day
                    // 2 h 30 min gives "1 dni 2 hodin 30 minut "; seconds are dropped.
                    string Dny = vratPocetDni(Konec - Zacatek);
                    string Hodiny = vratPocetHodin(Konec - Zacatek);
                    string Minuty = vratPocetMinut(Konec - Zacatek);
                    return  Dny + Hodiny + Minuty;
                }
            }

            /// <summary>
            /// Text, vracející číslo hotovosti, formátované do požadovaného tvaru.
            /// </summary>
            public string textHotovo
            {
                get
                {
                    return Hotovo.ToString() + " %";
                }
            }

            /// <summary>
            /// Číslo, vracející zpoždění výroby.
            /// </summary>
            public TimeSpan SoucasnyStavCislo
            {
                get
                {
                    // The planned point reached so far is start plus the done share of the planned
                    // length; e.g. 10 h planned at 40 % done is start + 4 h. A positive result
                    // means now is past that point, so the work is behind.
                    return DateTime.Now - (Zacatek.AddMinutes((Konec - Zacatek).TotalMinutes * Hotovo / 100));
                }
            }

            /// <summary>
            /// Text. vracející zpoždění výroby, formátovaný do požadovaného tvaru.
            /// </summary>
            public string SoucasnyStavText
            {
                get
                {
                    string Dny = vratPocetDni(SoucasnyStavCislo);
                    string Hodiny = vratPocetHodin(SoucasnyStavCislo);
                    string Minuty = vratPocetMinut(SoucasnyStavCislo);

                    // A finished operation shows "Hotovo" whatever the time difference.
                    if (Hotovo == 100)
                    {
                        return "Hotovo";
                    }
                    else
                    {
                        // Positive means behind plan and gets "-", negative means ahead and gets
                        // "+"; exactly zero also falls to "+".
                        if (SoucasnyStavCislo.TotalMinutes > 0)
                        {
                            return "- " + Dny + Hodiny + Minuty;
                        }
                        else
                        {
                            return "+ " + Dny + Hodiny + Minuty;
                        }
                    }
                }
            }

            /// <summary>
            /// Číslo, vracející chybějící čas do dokončení procesu.
            /// </summary>
            public TimeSpan KDokonceniChybiCislo
            {
                get
                {
                    // Remaining planned time is the undone share of the planned length; e.g. 10 h
                    // planned at 40 % done leaves 6 h. It does not depend on the current time.
                    return Konec - (Zacatek.AddMinutes((Konec - Zacatek).TotalMinutes * Hotovo / 100));
                }
            }

            /// <summary>
            /// Text. vracející chybějící čas do dokončení procesu, formátovaný do požadovaného tvaru.
            /// </summary>
            public string KDokonceniChybi
            {
                get
                {
                    string Dny = vratPocetDni(KDokonceniChybiCislo);
                    string Hodiny = vratPocetHodin(KDokonceniChybiCislo);
                    string Minuty = vratPocetMinut(KDokonceniChybiCislo);

                    if (Hotovo == 100)
                    {
                        return "Hotovo";
                    }
                    else
                    {
                        return Dny + Hodiny + Minuty;
                    }
                }
            }

            /// <summary>
            /// Text, vracející barvu, která je pak zobrazena v datagridu.
            /// </summary>
            public string BarvaStavu
            {
                get
                {
                    // The check is on the text, so it stays in step with the "Hotovo" case of the
                    // status text.
                    if (SoucasnyStavText == "Hotovo")
                    {
                        return "Black";
                    }
                    // Same sign rule as the status text: positive means behind, shown red.
                    if (SoucasnyStavCislo.TotalMinutes > 0)
                        return "Red";
                    else
                    {
                        return "Green";
                    }
                }
            }

            /// <summary>
            /// Text, vracející barvu , která je pak zobrazena v datagridu.
            /// </summary>
            public string BarvaZacatku
            {
                get
                {
                    // Compared by text, so this must match the string returned for a zero
                    // difference in the start status.
                    if(StavZacatku == "Souběžně s plánem")
                    {
                        return "Black";
                    }
                    // Positive means the actual start came before the planned one, which is shown
                    // green.
                    if(StavZacatkuCislo.TotalMinutes > 0)
                    {
                        return "Green";
                    }
                    else
                    {
                        return "Red";
                    }
                }
            }

            /// <summary>
            /// Číslo, vracející zpoždění/bodup startu procesu.
            /// </summary>
            public TimeSpan StavZacatkuCislo
            {
                get
                {
                    // Positive when the actual start is earlier than planned.
                    return Zacatek - SkutecnyZacatek;
                }
            }

            /// <summary>
            /// Text, formátovaný do požadovaného formátu, obsahující zpoždění/bodup čas do začátku procesu, 
            /// </summary>
            public string StavZacatku
            {
                get
                {
                    string Dny = vratPocetDni(StavZacatkuCislo);
                    string Hodiny = vratPocetHodin(StavZacatkuCislo);
                    string Minuty = vratPocetMinut(StavZacatkuCislo);

                    // Only an exact match to the minute and below counts as on plan; any second of
                    // difference leaves TotalMinutes non-zero but may print as an empty span.
                    if (StavZacatkuCislo.TotalMinutes == 0)
                    {
                        return "Souběžně s plánem";
                    }
                    else if (StavZacatkuCislo.TotalMinutes > 0)
                    {
                        return "+ " + Dny + Hodiny + Minuty;
                    }
                    else
                    {
                        return "- " + Dny + Hodiny + Minuty;
                    }
                }
            }

            /// <summary>
            /// Metoda, vracející počet dní
            /// </summary>
            /// <returns> Text, obsahující formátovaný text s počtem dní.</returns>
            public string vratPocetDni(TimeSpan Cas)
            {
                if (Cas.Days != 0)
                {
                    // The sign is dropped here; callers add "+" or "-" themselves.
                    return Math.Abs(Cas.Days).ToString() + " dni ";
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Metoda, vracející počet hodin
            /// </summary>
            /// <returns> Text, obsahující formátovaný text s počtem hodin.</returns>
            public string vratPocetHodin(TimeSpan Cas)
            {
                // Hours is the 0 to 23 part left after whole days, not the total hours.
                if (Cas.Hours != 0)
                {
                    return Math.Abs(Cas.Hours).ToString() + " hodin ";
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Metoda, vracející počet minut
            /// </summary>
            /// <returns> Text, obsahující formátovaný text s počtem minut.</returns>
            public string vratPocetMinut(TimeSpan Cas)
            {
                // Minutes is the 0 to 59 part left after whole hours.
                if (Cas.Minutes != 0)
                {
                    return Math.Abs(Cas.Minutes).ToString() + " minut ";
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
