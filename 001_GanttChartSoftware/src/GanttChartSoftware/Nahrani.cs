using GanttChart;
using System.Windows.Forms;

namespace GanttChartSoftware
{
    /// <summary>
    /// Třída, která po výběru souboru CSV v dialogu nahradí plán operacemi z tohoto souboru.
    /// </summary>
    class Nahrani
    {
        /// <summary>
        /// Konstruktor zobrazí dialog otevření souboru a při potvrzení načte operace.
        /// </summary>
        public Nahrani(OperacesPolozkami operace)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Soubory CSV (*.csv)|*.csv|Všechny soubory (*.*)|*.*";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // RychleNacti adds the file's operations after the old ones; these are
                        // dropped only once it succeeds, so a failed load keeps the plan.
                        int puvodnich = operace.list_polozek.Count;
                        operace.RychleNacti(dialog.FileName);
                        operace.list_polozek.RemoveRange(0, puvodnich);
                    }
                    catch
                    {
                        MessageBox.Show("Soubor se nepodařilo načíst, zkontrolujte, zda existuje a má správný formát.");
                    }
                }
            }
        }
    }
}
