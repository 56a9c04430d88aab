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
                        operace.RychleNacti(dialog.FileName);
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
