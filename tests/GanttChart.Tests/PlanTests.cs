/*
 * Tests OperacesPolozkami on plans built in code: a CSV round trip under two cultures, the sort
 * orders, the chart's row numbering with a collapsed order, the chart's first and last moment, and
 * links between overlapping operations. Operace and Zakazky also build the data for the dialog
 * tests. Parallel runs are switched off for the whole assembly, so no two tests run at once.
 */
using GanttChart;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlanTests
{
    /// <summary>
    /// A fixed midnight, so the expected times do not depend on today's date.
    /// </summary>
    internal static readonly DateTime Den = new DateTime(2026, 3, 2);

    internal static Polozka Operace(string zakazka, string cisloOperace, string pracoviste, DateTime zacatek, DateTime konec)
    {
        // Actual times equal the planned ones, the product is V- plus the order, the colour is A
        // 255, R 10, G 20, B 30, and both display flags are set.
        return new Polozka(zakazka, "V-" + zakazka, cisloOperace, pracoviste, zacatek, konec, zacatek, konec, 0, 1, 5, "", 255, 10, 20, 30, true, true);
    }

    // Groups the plan into orders as MainWindow.vykresliData does.
    internal static List<Zakazka> Zakazky(OperacesPolozkami plan)
    {
        // GroupBy keeps the order in which orders first appear, and the order of the operations
        // within each.
        return plan.list_polozek.GroupBy(p => p.Zakazka).Select(g =>
        {
            Zakazka zakazka = new Zakazka(g.Key);
            foreach (Polozka p in g) zakazka.PridaniProcesu(p);
            return zakazka;
        }).ToList();
    }

    [Fact]
    public void RychleUlozARychleNactiVratiStejnyPlanNezavisleNaKulture()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        // The values hold a separator, quotes, a line break and milliseconds, and the round trip
        // checks that all of them survive.
        plan.list_polozek.Add(new Polozka("Z;1", "Výrobek \"A\"", "10", "Soustruh", Den.AddHours(8.5).AddMilliseconds(123), Den.AddHours(10),
            Den.AddHours(9), Den.AddHours(11), 40, 2, 15, "první řádek\ndruhý; \"třetí\" ", 200, 1, 2, 3, false, true));
        // A null note comes back as an empty string, and both display flags come back set even
        // where they were false.
        plan.list_polozek.Add(new Polozka("Z2", "B", "20", "Fréza", Den, Den.AddDays(1), Den, Den.AddDays(2), 100, 0, 1, null, 255, 0, 0, 0, true, false));
        string cesta = Path.GetTempFileName();
        CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Saving under cs-CZ and reading under en-US shows that the file's numbers and dates
            // do not follow the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            plan.RychleUloz(cesta);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            OperacesPolozkami nacteny = new OperacesPolozkami();
            nacteny.RychleNacti(cesta);

            Assert.Equal(2, nacteny.list_polozek.Count);
            for (int i = 0; i < 2; i++)
            {
                Polozka a = plan.list_polozek[i], b = nacteny.list_polozek[i];
                Assert.Equal(new object[] { a.Zakazka, a.Vyrobek, a.CisloOperace, a.Pracoviste, a.Zacatek, a.Konec, a.ZacatekSkutecny, a.KonecSkutecny,
                    a.Hotovo, a.Priorita, a.PocetKusu, a.Poznamka ?? "", a.BarvaA, a.BarvaR, a.BarvaG, a.BarvaB, true, true },
                    new object[] { b.Zakazka, b.Vyrobek, b.CisloOperace, b.Pracoviste, b.Zacatek, b.Konec, b.ZacatekSkutecny, b.KonecSkutecny,
                    b.Hotovo, b.Priorita, b.PocetKusu, b.Poznamka, b.BarvaA, b.BarvaR, b.BarvaG, b.BarvaB, b.Zobrazeni, b.Zobrazeni2 });
            }

            // A faulty file changes nothing and reports the error to the caller.
            File.AppendAllText(cesta, "\"neúplný\";\"řádek\"\r\n");
            Assert.ThrowsAny<Exception>(() => nacteny.RychleNacti(cesta));
            Assert.Equal(2, nacteny.list_polozek.Count);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = kultura;
            File.Delete(cesta);
        }
    }

    [Fact]
    public void RadkyDiagramuZakazekSeSbalenouZakazkou()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        plan.list_polozek.Add(Operace("B", "B2", "P1", Den.AddHours(11), Den.AddHours(12)));
        plan.list_polozek.Add(Operace("A", "A2", "P2", Den.AddHours(12), Den.AddHours(13)));
        plan.list_polozek.Add(Operace("B", "B1", "P2", Den.AddHours(9), Den.AddHours(10)));
        plan.list_polozek.Add(Operace("A", "A1", "P1", Den.AddHours(8), Den.AddHours(9)));

        plan.SeradListZacatekZakazka();
        Assert.Equal(new[] { "A1", "A2", "B1", "B2" }, plan.list_polozek.Select(p => p.CisloOperace));
        // By workplace, then start: P1 holds A1 at 8:00 and B2 at 11:00, and P2 holds B1 at 9:00
        // and A2 at 12:00.
        plan.SeradListZacatekPracoviste();
        Assert.Equal(new[] { "A1", "B2", "B1", "A2" }, plan.list_polozek.Select(p => p.CisloOperace));
        Assert.Equal(2, plan.NalezeniPoctuPracovist());
        plan.SeradListZacatekZakazka();

        List<Zakazka> zakazky = Zakazky(plan);
        // Six rows: one for each of the two orders and one for each of the four operations.
        Assert.Equal(6, plan.NalezeniPoctuPolozek());
        // Rows count from 1. An order's row gives -1, an operation's row gives its index in
        // list_polozek, and row 7, past the end, gives -1.
        Assert.Equal(new[] { -1, 0, 1, -1, 2, 3, -1 }, Enumerable.Range(1, 7).Select(r => plan.VratIndexPolozky(r, zakazky)));

        // Row 1 is order A: its operations collapse, and B's rows move up.
        plan.SchovatZvolenouZakazku(1, zakazky);
        Assert.Equal(new[] { false, false, true, true }, plan.list_polozek.Select(p => p.Zobrazeni2));
        Assert.Equal(4, plan.NalezeniPoctuPolozek());
        Assert.Equal(new[] { -1, -1, 0, 1, -1 }, Enumerable.Range(1, 5).Select(r => plan.VratIndexPolozky(r, zakazky)));

        // An operation's row changes nothing; the order's row shows its operations again.
        plan.SchovatZvolenouZakazku(3, zakazky);
        Assert.Equal(4, plan.NalezeniPoctuPolozek());
        plan.SchovatZvolenouZakazku(1, zakazky);
        Assert.Equal(6, plan.NalezeniPoctuPolozek());
    }

    [Fact]
    public void PrvniAPosledniOkamzikDiagramu()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        // An empty plan spans today to tomorrow.
        Assert.Equal(DateTime.Today, plan.NalezeniNejmladsiPolozky());
        Assert.Equal(DateTime.Today.AddDays(1), plan.NalezeniNejstarsiPolozky());

        Polozka prvni = Operace("A", "1", "P", Den.AddHours(6.5), Den.AddHours(34));
        prvni.ZacatekSkutecny = Den.AddHours(-1);
        Polozka druha = Operace("A", "2", "P", Den.AddHours(32), Den.AddHours(49));
        druha.KonecSkutecny = Den.AddHours(36);
        plan.list_polozek.Add(prvni);
        plan.list_polozek.Add(druha);
        // The earliest time is the first operation's actual start, 23:00 the day before, which
        // gives that day's midnight. The latest is the second's planned end, 49 hours after Den,
        // which gives the midnight after it.
        Assert.Equal(Den.AddDays(-1), plan.NalezeniNejmladsiPolozky());
        Assert.Equal(Den.AddDays(3), plan.NalezeniNejstarsiPolozky());
    }

    [Fact]
    public void SpojeniPrekryvajicichSeOperaciKonciNaPosledniOperaci()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        plan.list_polozek.Add(Operace("A", "1", "P", Den.AddHours(8), Den.AddHours(10)));
        plan.list_polozek.Add(Operace("A", "2", "P", Den.AddHours(9), Den.AddHours(11)));
        // The two operations of order A overlap from 9:00 to 10:00, and the result lists both
        // indices, ending at the later operation.
        Assert.Equal(new[] { 0, 1 }, plan.NalezniSpojeni(1, 1, Zakazky(plan), 0));
    }
}
