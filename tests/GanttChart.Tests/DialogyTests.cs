/*
 * Drives the plan's dialogs without a user. Controls are reached through their private fields,
 * buttons are clicked by calling OnClick, and a timer answers the modal windows that a step opens.
 * The tests check that adding, filtering and editing operations change the plan's lists as
 * expected, and that invalid input gets one message and adds nothing. They also check that saving
 * and opening through a file dialog write and replace the plan.
 */
using GanttChart;
using GanttChartSoftware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class DialogyTests
{
    static readonly DateTime Den = PlanTests.Den;

    /// <summary>
    /// Reads a private instance field of the form by its name, which is how the tests reach the
    /// dialog's controls.
    /// </summary>
    static T Prvek<T>(Form formular, string nazev)
    {
        return (T)formular.GetType().GetField(nazev, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(formular);
    }

    static void Napis(Form formular, string nazev, string text)
    {
        Prvek<Control>(formular, nazev).Text = text;
    }

    /// <summary>
    /// Calls the protected Button.OnClick through reflection, which raises Click as a user's click
    /// would, even though the form is never shown.
    /// </summary>
    static void Stiskni(Form formular, string tlacitko)
    {
        typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Prvek<Button>(formular, tlacitko), new object[] { EventArgs.Empty });
    }

    // Runs akce while a timer answers the modal windows that it opens: a file dialog gets the
    // path cesta and its OK button, any other window (a MessageBox) is closed. Returns the number
    // of windows that were closed.
    static int ObsluhaOken(Action akce, string cesta = null)
    {
        // A window is counted once, even if it is still open at a later tick.
        HashSet<Form> zavrena = new HashSet<Form>();
        // A Windows Forms timer ticks through the message loop, so it can answer a modal window
        // while akce waits inside it.
        using (Timer casovac = new Timer { Interval = 100 })
        {
            casovac.Tick += (s, e) =>
            {
                foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // A visible modal window with an editable combo box is taken as a file dialog,
                    // the box being its file name field.
                    ComboBox nazevSouboru = okno.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    // Without cesta a file dialog is closed like any other window, which counts as
                    // cancelling it.
                    if (nazevSouboru != null && cesta != null)
                    {
                        nazevSouboru.Text = cesta;
                        ((Button)okno.AcceptButton).PerformClick();
                    }
                    else if (zavrena.Add(okno))
                    {
                        okno.Close();
                    }
                }
            };
            casovac.Start();
            akce();
        }
        // File dialogs given a path are not counted, so zero means no message box was shown.
        return zavrena.Count;
    }

    /// <summary>
    /// Fills every field of the add dialog; Hotovo is 150, which the added operation stores as 100.
    /// </summary>
    static Pridani VyplnenePridani(OperacesPolozkami plan)
    {
        Pridani pridani = new Pridani(plan);
        Napis(pridani, "Zakazka_textBox", "Z1");
        Napis(pridani, "Vyrobek_textBox", "Hřídel");
        Napis(pridani, "CisloOperace_textBox", "10");
        Napis(pridani, "Pracoviste_textBox", "Soustruh");
        Prvek<DateTimePicker>(pridani, "Zacatek_dateTimePicker").Value = Den.AddHours(8);
        Prvek<DateTimePicker>(pridani, "Konec_dateTimePicker").Value = Den.AddHours(10);
        Prvek<DateTimePicker>(pridani, "ZacatekSkutecny_dateTimePicker").Value = Den.AddHours(9);
        Prvek<DateTimePicker>(pridani, "KonecSkutecny_dateTimePicker").Value = Den.AddHours(11);
        Napis(pridani, "Hotovo_textBox", "150");
        Napis(pridani, "Priorita_textBox", "2");
        Napis(pridani, "PocetKusu_textBox", "30");
        Napis(pridani, "Poznamka_richTextBox", "pozor");
        return pridani;
    }

    [Fact]
    public void PridaniPridaVyplnenouOperaci()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        Pridani pridani = VyplnenePridani(plan);
        // No closed window means the add went through without an error message.
        Assert.Equal(0, ObsluhaOken(() => Stiskni(pridani, "Pridat_button")));

        Polozka p = Assert.Single(plan.list_polozek);
        Assert.Equal(new object[] { "Z1", "Hřídel", "10", "Soustruh", Den.AddHours(8), Den.AddHours(10), Den.AddHours(9), Den.AddHours(11), 100, 2, 30, "pozor", true, true },
            new object[] { p.Zakazka, p.Vyrobek, p.CisloOperace, p.Pracoviste, p.Zacatek, p.Konec, p.ZacatekSkutecny, p.KonecSkutecny, p.Hotovo, p.Priorita, p.PocetKusu, p.Poznamka, p.Zobrazeni, p.Zobrazeni2 });
    }

    [Fact]
    public void PridaniSeSpatnymiDatyNicNepridaAOhlasiChybu()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        Pridani pridani = VyplnenePridani(plan);
        // Each of the three steps breaks one field and restores it before the next: an empty
        // order, an end at 7:00 before the 8:00 start, and a piece count that is not a number.
        Napis(pridani, "Zakazka_textBox", "");
        Assert.Equal(1, ObsluhaOken(() => Stiskni(pridani, "Pridat_button")));
        Napis(pridani, "Zakazka_textBox", "Z1");
        Prvek<DateTimePicker>(pridani, "Konec_dateTimePicker").Value = Den.AddHours(7);
        Assert.Equal(1, ObsluhaOken(() => Stiskni(pridani, "Pridat_button")));
        Prvek<DateTimePicker>(pridani, "Konec_dateTimePicker").Value = Den.AddHours(10);
        Napis(pridani, "PocetKusu_textBox", "třicet");
        Assert.Equal(1, ObsluhaOken(() => Stiskni(pridani, "Pridat_button")));
        // None of the three attempts adds an operation.
        Assert.Empty(plan.list_polozek);
    }

    [Fact]
    public void FiltrovaniNechaZobrazenySpolecneOperaceZakazkyAPracoviste()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        plan.list_polozek.Add(PlanTests.Operace("A", "1", "P1", Den, Den.AddHours(1)));
        plan.list_polozek.Add(PlanTests.Operace("A", "2", "P2", Den, Den.AddHours(1)));
        plan.list_polozek.Add(PlanTests.Operace("B", "3", "P1", Den, Den.AddHours(1)));
        plan.list_polozek.Add(PlanTests.Operace("A", "4", "P1", Den, Den.AddHours(1)));
        // The fourth operation matches both filters but is already hidden.
        plan.list_polozek[3].Zobrazeni = false;

        Filtrovani filtr = new Filtrovani(plan);
        Napis(filtr, "Zakazka_textBox", "A");
        Napis(filtr, "Pracoviste_textBox", "P1");
        Stiskni(filtr, "Filtrovat_button");
        // Only the first stays shown: the second has another workplace, the third another order,
        // and the fourth was hidden before.
        Assert.Equal(new[] { true, false, false, false }, plan.list_polozek.Select(p => p.Zobrazeni));
    }

    // Orders A and B as MainWindow builds them; A gets a second operation when dveVA is set.
    static OperaceZakazek ZakazkyAB(bool dveVA)
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        plan.list_polozek.Add(PlanTests.Operace("A", "A1", "P", Den.AddHours(8), Den.AddHours(9)));
        if (dveVA) plan.list_polozek.Add(PlanTests.Operace("A", "A2", "P", Den.AddHours(10), Den.AddHours(11)));
        plan.list_polozek.Add(PlanTests.Operace("B", "B1", "P", Den.AddHours(9), Den.AddHours(10)));
        OperaceZakazek zakazky = new OperaceZakazek();
        foreach (Zakazka zakazka in PlanTests.Zakazky(plan)) zakazky.PridaniZakazky(zakazka);
        return zakazky;
    }

    [Fact]
    public void UpravaNacteDatumyZvoleneOperace()
    {
        // Index 0 is the first operation of the first order; its actual end equals its planned end
        // because Operace sets them the same.
        Uprava uprava = new Uprava(ZakazkyAB(false), 0);
        Assert.Equal("A1", Prvek<TextBox>(uprava, "CisloOperace_textBox").Text);
        Assert.Equal(Den.AddHours(8), Prvek<DateTimePicker>(uprava, "Zacatek_dateTimePicker").Value);
        Assert.Equal(Den.AddHours(9), Prvek<DateTimePicker>(uprava, "KonecSkutecny_dateTimePicker").Value);
    }

    [Fact]
    public void UpravaUloziDoOperaceVeDruheZakazce()
    {
        OperaceZakazek zakazky = ZakazkyAB(true);
        // Index 2 counts operations across the orders in list order A1, A2, B1, so it selects the
        // operation of order B.
        Uprava uprava = new Uprava(zakazky, 2);
        Assert.Equal("B1", Prvek<TextBox>(uprava, "CisloOperace_textBox").Text);
        Napis(uprava, "Vyrobek_textBox", "nový");
        Assert.Equal(0, ObsluhaOken(() => Stiskni(uprava, "Upravit_button")));
        Assert.Equal(new[] { "V-A", "V-A", "nový" }, zakazky.list_zakazek.SelectMany(z => z.Polozky).Select(p => p.Vyrobek));
    }

    [Fact]
    public void UpravaPoFiltruNacteOperaciZeZobrazenych()
    {
        OperaceZakazek zakazky = ZakazkyAB(true);
        zakazky.list_zakazek[0].Polozky[0].Zobrazeni = false;
        // With A1 hidden, index 0 counts only shown operations and selects A2.
        Uprava uprava = new Uprava(zakazky, 0);
        Assert.Equal("A2", Prvek<TextBox>(uprava, "CisloOperace_textBox").Text);
        Napis(uprava, "Vyrobek_textBox", "nový");
        Assert.Equal(0, ObsluhaOken(() => Stiskni(uprava, "Upravit_button")));
        Assert.Equal(new[] { "V-A", "nový", "V-B" }, zakazky.list_zakazek.SelectMany(z => z.Polozky).Select(p => p.Vyrobek));
    }

    static OperacesPolozkami PlanAB()
    {
        OperacesPolozkami plan = new OperacesPolozkami();
        plan.list_polozek.Add(PlanTests.Operace("A", "A1", "P", Den, Den.AddHours(1)));
        plan.list_polozek.Add(PlanTests.Operace("B", "B1", "P", Den, Den.AddHours(2)));
        return plan;
    }

    [Fact]
    public void UlozeniPresDialogZapiseSoubor()
    {
        // A unique file in the temp folder, removed in finally even if an assertion fails.
        string cesta = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        try
        {
            // The timer gives the save dialog the path and OK; zero closed windows means no error
            // message was shown.
            Assert.Equal(0, ObsluhaOken(() => new Ukladani(PlanAB()), cesta));
            OperacesPolozkami ulozeny = new OperacesPolozkami();
            // Reading the file back shows that both operations were written in plan order.
            ulozeny.RychleNacti(cesta);
            Assert.Equal(new[] { "A1", "B1" }, ulozeny.list_polozek.Select(p => p.CisloOperace));
        }
        finally
        {
            File.Delete(cesta);
        }
    }

    [Fact]
    public void OtevreniPresDialogNahradiPlan()
    {
        string cesta = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        try
        {
            PlanAB().RychleUloz(cesta);
            OperacesPolozkami otevreny = new OperacesPolozkami();
            otevreny.list_polozek.Add(PlanTests.Operace("C", "C1", "P", Den, Den.AddHours(1)));
            // Opening the saved file replaces operation C1 with the file's A1 and B1.
            Assert.Equal(0, ObsluhaOken(() => new Nahrani(otevreny), cesta));
            Assert.Equal(new[] { "A1", "B1" }, otevreny.list_polozek.Select(p => p.CisloOperace));

            // Cancel changes nothing; a file that can't be read gets a message and keeps the plan.
            Assert.Equal(1, ObsluhaOken(() => new Nahrani(otevreny)));
            Assert.Equal(2, otevreny.list_polozek.Count);
            // The file now holds a single quoted field; opening it shows one message and the plan
            // keeps its two operations.
            File.WriteAllText(cesta, "\"chybný\"\r\n");
            Assert.Equal(1, ObsluhaOken(() => new Nahrani(otevreny), cesta));
            Assert.Equal(2, otevreny.list_polozek.Count);
        }
        finally
        {
            File.Delete(cesta);
        }
    }
}
