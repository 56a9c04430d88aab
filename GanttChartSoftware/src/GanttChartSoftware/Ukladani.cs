using GanttChart;
using System.Windows.Forms;

namespace GanttChartSoftware
{
    /// <summary>
    /// Třída, která uloží plán do souboru CSV vybraného v dialogu.
    /// </summary>
    class Ukladani
    {
        /// <summary>
        /// Konstruktor zobrazí dialog uložení souboru a při potvrzení operace uloží.
        /// </summary>
        public Ukladani(OperacesPolozkami operace)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Soubory CSV (*.csv)|*.csv|Všechny soubory (*.*)|*.*";
                dialog.DefaultExt = "csv";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        operace.RychleUloz(dialog.FileName);
                    }
                    catch
                    {
                        MessageBox.Show("Soubor se nepodařilo uložit, zkontrolujte přístupová práva k souboru.");
                    }
                }
            }
        }
    }
}
