/*
 * Checks the texts and colour names that DataDataGridu.Data derives for a grid row in three
 * states: behind plan, ahead of plan and finished. Times are set relative to DateTime.Now, so each
 * expected text follows from fixed offsets.
 */
using GanttChartSoftware;
using System;
using Xunit;

public class DataDataGriduTests
{
    [Fact]
    public void TextyABarvyRadku()
    {
        DateTime zacatek = DateTime.Now.AddHours(-7).AddMinutes(-18);
        // 1 day 2 h 30 min planned, 20 % done: the planned point is 5 h 18 min after the start,
        // 2 h before now.
        DataDataGridu.Data data = new DataDataGridu.Data { Zacatek = zacatek, Konec = zacatek.AddMinutes(1590), Hotovo = 20,
            SkutecnyZacatek = zacatek.AddDays(1).AddMinutes(30) };
        Assert.Equal("1 dni 2 hodin 30 minut ", data.VyrobniCas);
        Assert.Equal("- 2 hodin ", data.SoucasnyStavText);
        Assert.Equal("Red", data.BarvaStavu);
        // 80 % of 1590 minutes is still to do: 1272 minutes, that is 21 hours 12 minutes.
        Assert.Equal("21 hodin 12 minut ", data.KDokonceniChybi);
        Assert.Equal("- 1 dni 30 minut ", data.StavZacatku);
        Assert.Equal("Red", data.BarvaZacatku);

        // At 90 % the planned point is 1431 minutes after the start, later than now, so the row
        // shows a lead.
        data.Hotovo = 90;
        data.SkutecnyZacatek = zacatek.AddHours(-3);
        Assert.StartsWith("+ ", data.SoucasnyStavText);
        Assert.Equal("Green", data.BarvaStavu);
        Assert.Equal("+ 3 hodin ", data.StavZacatku);
        Assert.Equal("Green", data.BarvaZacatku);

        data.Hotovo = 100;
        data.SkutecnyZacatek = zacatek;
        Assert.Equal("Hotovo", data.SoucasnyStavText);
        Assert.Equal("Black", data.BarvaStavu);
        Assert.Equal("Hotovo", data.KDokonceniChybi);
        Assert.Equal("Souběžně s plánem", data.StavZacatku);
        Assert.Equal("Black", data.BarvaZacatku);
    }
}
