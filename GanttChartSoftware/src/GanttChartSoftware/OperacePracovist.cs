using GanttChart;
using System.Collections.Generic;

namespace GanttChartSoftware
{
    /// <summary>
    /// Třída spravující vytvoření, úpravy s pracovišti a jejich procesy.
    /// </summary>
    class OperacePracovist
    {
        /// <summary>
        /// List spravující jednotlivá pracoviště.
        /// </summary>
        public List<Pracoviste> list_pracovist { get; set; }

        /// <summary>
        /// Třída konstruktoru pro správu pracovišť, vytváření třídy list_pracovišť.
        /// </summary>
        public OperacePracovist()
        {
            // Starts empty; the main window refills it on every redraw.
            this.list_pracovist = new List<Pracoviste>();
            
        }

        /// <summary>
        /// Metoda pro vytvoření nového pracoviště.
        /// </summary>
        #region Založení nového pracoviště
        public void PridaniPracoviste(Pracoviste pracoviste)
        {
            // Duplicates are not checked; callers clear the list before each rebuild.
            list_pracovist.Add(pracoviste);
        }
        #endregion
    }
}
