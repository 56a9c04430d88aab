using GanttChart;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GanttChartSoftware
{
    /// <summary>
    /// Třída řídící chování jednotlivých prvků v oknu aplikace.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Proměnná řídící velikost bunek mřížky ve směru šířky.
        /// </summary>
        int velikostMrizkyX = 35;

        /// <summary>
        /// Proměnná řídící velikost bunek mřížky ve směru výšky.
        /// </summary>
        int velikostMrizkyY = 24;

        /// <summary>
        /// Proměnná přenášející zvolenou položku do okna s úpravou zakázek.
        /// </summary>
        public int IsSelected { get; set; }

        /// <summary>
        /// Instance třídy zajišťující práci s jednotlivými operacemi zakázek.
        /// </summary>
        OperacesPolozkami Operace = new OperacesPolozkami();

        /// <summary>
        /// Instance třídy spravující vytváření a práci se zakázkami.
        /// </summary>
        OperaceZakazek Zakazky = new OperaceZakazek();

        /// <summary>
        /// Instance třídy spravující vytváření a práci s pracovišti.
        /// </summary>
        OperacePracovist Pracoviste = new OperacePracovist();

        /// <summary>
        /// Instance třídy zajišťující vykreslení graficky určených Ganttových diagramů.
        /// </summary>
        Vykreslovani ganttchart = new Vykreslovani();

        /// <summary>
        /// Konstruktor třídy MainWindow
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            //Nastavení parametrů stránky pracovišť.
            secondary_canvas.Height = 49;
        }

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka,
        ///              po stisknutí tlačítka v okně aplikace, které má vést na začátek tvorby diagramu. Vymaž progres.
        /// </summary>
        #region Novy_Click
        private void Novy_Click(object sender, RoutedEventArgs e)
        {
            // All three lists are cleared before redrawing so nothing from the previous plan
            // remains in the chart, tree or grid.
            Operace.list_polozek.Clear();
            Zakazky.list_zakazek.Clear();
            Pracoviste.list_pracovist.Clear();
            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, otevřít souboru, načtení dat ze souboru a spravení všech součástí do okna.
        ///  Po stisknutí tlačítka v okně aplikace, které má vést na otevření souboru,
        ///  načtení dat s daného souboru a následně potom vykreslení diagramu. Přes instanci třídy Nahrani se pomocí parametru
        ///  seznamu prvků pracovišť načtou do programu jednotlivé prvky v daném souboru.
        /// </summary>
        #region Otevrit_Click
        private void Otevrit_Click(object sender, RoutedEventArgs e)
        {
            new Nahrani(Operace);
            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, uložení do souboru.
        /// Po stisknutí tlačítka v okně aplikace, které má vést na uložení souboru.
        /// Přes instanci třídy Ukladani, v kterém se vytvoří nové okno uložení, kdy uživatel vybere cestu k uložení dokumentu.
        /// </summary>
        #region Ulozit_Click
        private void Ulozit_Click(object sender, RoutedEventArgs e)
        {
            new Ukladani(Operace);
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, rychlé uložení do souboru.
        ///  Po stisknutí tlačítka v okně aplikace, které automaticky uloží soubor do předem určeného dokumentu v systému.
        /// </summary>
        #region RychleUlozit_Click
        private void RychleUlozit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Relative path, so the folder is created under the current working directory.
                String RootPath = @"planovaniVyroby";

                if (!Directory.Exists(RootPath))
                {
                    Directory.CreateDirectory(RootPath);
                }
                Operace.RychleUloz(Path.Combine(RootPath, "procesy.csv"));
            }
            catch
            {
                MessageBox.Show("Databázi se nepodařilo uložit, zkontrolujte přístupová práva k souboru.");
            }
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, rychlé načtení z předem určeného souboru,
        ///  Po stisknutí tlačítka v okně aplikace, které vede k rychlému načtení dat z předem určeného souboru.
        ///  Po načtení dat proběhne seřazení seznamu, v kterém jsou uloženy jednotlivé procesy a následuje vykreslení diagramu.
        /// </summary>
        #region RychleNacist_Click
        private void RychleNacist_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String RootPath = @"planovaniVyroby";

                // RychleNacti replaces the operations only once the file has been read, so a
                // failed load keeps them.
                Operace.RychleNacti(Path.Combine(RootPath, "procesy.csv"));
                // Sorting before the redraw keeps the rows in start order for the order chart.
                Operace.SeradListZacatekZakazka();
                NahrejVseZnovu();
            }
            catch
            {
                MessageBox.Show("Databázi se nepodařilo načíst, soubor zřejmě ještě neexisituje.");
            }
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, filtrace zakázek.
        /// Po stisknutí tlačítka v okně aplikace, které vede k vytvoření nového okna pro možnost filtrace zakázek a prvků pod nimi.
        /// Přes instanci třídy Filtrovani se okno vytvoří a po potvrzení určité filtrace dojde k filtrování zakázek.
        /// Následně se diagram překreslí a vypíše pouze filtrované prvky.
        /// </summary>
        #region filtrovani_Click
        private void filtrovani_Click(object sender, RoutedEventArgs e)
        {
            Filtrovani filtr = new Filtrovani(Operace);
            filtr.ShowDialog();

            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, zrušení filtrace zakázek.
        /// Po stisknutí tlačítka v okně aplikace, které vede ke zrušení filtrace a zobrazení všech prvků.
        /// </summary>
        #region zruseniFiltrace_button_Click
        private void zruseniFiltrace_button_Click(object sender, RoutedEventArgs e)
        {
            // Both flags are reset because a row shows only when both are true.
            for (int i = 0; i < Operace.list_polozek.Count; i++)
            {
                Operace.list_polozek[i].Zobrazeni = true;
                Operace.list_polozek[i].Zobrazeni2 = true;
            }
            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, přidání nové operace.
        /// Po stisknutí tlačítka v okně aplikace, vede k otevření okna po přidání nového procesu.
        /// </summary>
        #region pridaniPorcesu_button_Click
        private void pridaniPorcesu_button_Click(object sender, RoutedEventArgs e)
        {
            Pridani pridaniVc = new Pridani(Operace);
            pridaniVc.ShowDialog();
            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, smazání operace.
        /// Po stisknutí tlačítka v okně aplikace, dojde k vymazání prvku ze seznamu operací.
        /// </summary>
        #region odebrat_button_Click
        private void odebrat_button_Click(object sender, RoutedEventArgs e)
        {
            int index = -1;

            TreeViewItem vybranyPrvek = treeView.SelectedItem as TreeViewItem;

            if (vybranyPrvek == null || vybranyPrvek.Header == null)
            {
                return;
            }

            if (vyberDiagramu_comboBox.Text == "Ganttův diagram zakázak")
            {
                // The item's position in the tree, from 1, is its chart row; an order's row gives
                // -1.
                index = Operace.VratIndexPolozky(treeView.Items.IndexOf(vybranyPrvek) + 1, Zakazky.list_zakazek);
            }

            if (index >= 0)
            {
                // list_polozek follows the chart, so the shown operation at index is that grid row.
                Operace.list_polozek.Remove(Operace.list_polozek.Where(p => p.Zobrazeni && p.Zobrazeni2).ElementAt(index));
            }

            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po stisknutí tlačítka, úprava operace.
        /// Po stisknutí tlačítka v okně aplikace, vede k otevření okna pro úpravu vybraného procesu.
        /// Při otevření okna je vybraný proces nahrán v okně úpravy procesu.
        /// Při úpravě procesu, je potřeba zkontrolovat, aby se neměnilo číslo zakázky.
        /// </summary>
        #region uprava_button_Click
        private void uprava_button_Click(object sender, RoutedEventArgs e)
        {
            // The grid index is passed as the position, so it only matches an operation while grid
            // rows and the order list are in the same order.
            Uprava uprava = new Uprava(Zakazky, dataGrid.SelectedIndex);
            uprava.ShowDialog();

            NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po potažení a uvolnění posuvníku.
        /// Po potažení a uvolnění posuvníku dojde k zvětšení/zmenšení jednotlivých bunek v diagramu.
        /// </summary>
        private void slider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            velikostMrizkyX = Convert.ToInt32(slider.Value);
            NahrejVseZnovu();
        }

        /// <summary>
        /// Událost třídy, určující obsah okna po zúžení a následném rozbalení comboboxu.
        /// Tento combobox slouží k přepínání mezi jednotlivými stránkami, kde je načten příslušný obsah.
        /// </summary>
        #region vyberDiagramu_comboBox_DropDownClosed
        private void vyberDiagramu_comboBox_DropDownClosed(object sender, EventArgs e)
        {
            NahrejVseZnovu();

            if (vyberDiagramu_comboBox.Text == "Ganttův diagram pracovišť")
            {
                uprava_button.IsEnabled = false;
                odebrat_button.IsEnabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Událost třídy, určující obsah okna po kliku myší do diagramu.
        /// Pokud uživatel klikne na danou zakázku v diagramu, dojde k vybrání dané zakázky v datagridu.
        /// </summary>
        #region main_canvas_MouseLeftButtonDown
        private void main_canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (vyberDiagramu_comboBox.Text == "Ganttův diagram zakázak")
            {
                // The click height in grid cells is rounded up to a 1-based row number; e.g. Y =
                // 50 with 24-unit rows gives row 3.
                double MouseY = Mouse.GetPosition(main_canvas).Y / this.velikostMrizkyY;
                int index = Operace.VratIndexPolozky(Convert.ToInt32(Math.Ceiling(MouseY)), Zakazky.list_zakazek);

                if(index >= 0) // Pokud není index -1
                {
                    dataGrid.SelectedIndex = index;
                    // SelectedItem must be the grid's item at that index, not the index itself.
                    dataGrid.SelectedItem = dataGrid.Items[index];

                    dataGrid.ScrollIntoView(dataGrid.SelectedItem);
                    IsSelected = index;
                }
            }
        }
        #endregion

        /// <summary>
        /// Událost, přepočítávající posuv jednotlivých prvků.
        /// Pokud uživatel posunuje v diagramu kolečkem myši.
        /// </summary>
        #region main_scrollViewer_ScrollChanged
        private void main_scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The header canvas follows horizontal scrolling and the tree follows vertical
            // scrolling, so all three panes stay aligned.
            this.secondary_scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
            this.items_scrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
        }
        #endregion

        /// <summary>
        /// Událost, kontrolující zvolenou zakázku nebo značku.
        /// Při klepnutí uživatelem na konkrétní zakázku nebo pracoviště (dle aktuálně zobrazované stránky),
        ///  dojde k rozbalení a vypsání podzakázek/procesů pod tím daným pracovištěm.
        /// </summary>

        #region treeView_GotMouseCapture
        private void treeView_GotMouseCapture(object sender, MouseEventArgs e)
        {
            double MouseY = e.GetPosition(treeView).Y / this.velikostMrizkyY;
            // Same 1-based row mapping as a click on the chart.
            int index = Convert.ToInt32(Math.Ceiling(MouseY));

             Operace.SchovatZvolenouZakazku(index, Zakazky.list_zakazek);

             NahrejVseZnovu();
        }
        #endregion

        /// <summary>
        /// Událost, kontrolující zvolenou položku v datagridu.
        /// Pokud není vybráný v datagridu, nelze aktivovat tlačítka pro editaci daného procesu.
        /// </summary>

        #region dataGrid_SelectionChanged
        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dataGrid.SelectedIndex == -1)
            {
                uprava_button.IsEnabled = false;
                odebrat_button.IsEnabled = false;
            }
            else
            {
                uprava_button.IsEnabled = true;
                odebrat_button.IsEnabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Událost, odškrtnutí zaškrtnutého boxu v datagridu.
        /// </summary>

        #region Rectangle_MouseLeftButtonUp
        private void Rectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            dataGrid.SelectedIndex = -1;
        }
        #endregion

        /// <summary>
        /// Událost, sledující změny položek v hlavním kanvasu a nastavení hodnot a položek kanvasu vedlejšího.
        /// </summary>

       #region treeView_SizeChanged
        private void treeView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The 8 units are added to the tree width so the column also holds the tree's frame.
            sirkaPosouvaneBunky.MaxWidth = Convert.ToInt32(e.NewSize.Width+8);
        }
        #endregion

        #region treeView_SelectedItemChanged
        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (vyberDiagramu_comboBox.Text == "Ganttův diagram zakázak")
            {
                if (e.NewValue != null)
                {
                    // The item's position in the tree, from 1, is its chart row, mapped as a click on
                    // the chart.
                    int index = Operace.VratIndexPolozky(treeView.Items.IndexOf(e.NewValue) + 1, Zakazky.list_zakazek);

                    if (index >= 0)
                    {
                        dataGrid.SelectedIndex = index;
                        dataGrid.ScrollIntoView(dataGrid.SelectedItem);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Metoda, určující funkci vykreslení diagramu.
        /// </summary>
        #region vykresliData
        private void vykresliData()
        {
            // Header grid spans the hours between the earliest and latest operation, starting from
            // the earliest.
            ganttchart.VykresleniMrizky(Convert.ToInt32((Operace.NalezeniNejstarsiPolozky() - Operace.NalezeniNejmladsiPolozky()).TotalHours), this.velikostMrizkyX,
                     this.velikostMrizkyY, Operace.NalezeniNejmladsiPolozky(), secondary_canvas);
            
            Plocha  plocha = new Plocha(main_canvas, velikostMrizkyX,
                     velikostMrizkyY, 0);


            #region Vykreslovani zakazek
            if (vyberDiagramu_comboBox.Text == "Ganttův diagram zakázak")
            {
               
                // Sorting before grouping fixes the order of orders and of operations within each
                // order, and with it the row order.
                Operace.SeradListZacatekZakazka();

                ganttchart.VykresleniMrizky(Convert.ToInt32((Operace.NalezeniNejstarsiPolozky() - Operace.NalezeniNejmladsiPolozky()).TotalHours), this.velikostMrizkyX,
                     this.velikostMrizkyY, Operace.NalezeniNejmladsiPolozky(), main_canvas, Operace.NalezeniPoctuPolozek());

                foreach (var group in Operace.list_polozek.GroupBy(g => g.Zakazka))
                {
                    // A new order object is built from each group on every redraw; the list is
                    // cleared beforehand in NahrejVseZnovu.
                    Zakazka zakazka = new Zakazka(group.First().Zakazka);

                    foreach (Polozka o in group)
                    {
                        zakazka.PridaniProcesu(o);
                    }

                    this.Zakazky.PridaniZakazky(zakazka);
                }

                ganttchart.VykresleniZakazky(this.Zakazky.list_zakazek, plocha, Operace.NalezeniNejmladsiPolozky());
                // One grid row per operation, e.g. 10 operations at 24 units give a 240-unit
                // canvas.
                main_canvas.Height = this.velikostMrizkyY * Operace.NalezeniPoctuPolozek();

                
            }
            #endregion

            #region Vykreslovani pracovist

            if (vyberDiagramu_comboBox.Text == "Ganttův diagram pracovišť")
            {
                
                // Workstation view sorts differently, which changes the shared operation list
                // order also used by the grid.
                Operace.SeradListZacatekPracoviste();

                ganttchart.VykresleniMrizky(Convert.ToInt32((Operace.NalezeniNejstarsiPolozky() - Operace.NalezeniNejmladsiPolozky()).TotalHours), this.velikostMrizkyX,
                     this.velikostMrizkyY, Operace.NalezeniNejmladsiPolozky(), main_canvas, Operace.NalezeniPoctuPracovist());

                foreach (var group in Operace.list_polozek.GroupBy(g => g.Pracoviste))
                {
                    Pracoviste pracoviste = new Pracoviste(group.First().Pracoviste);

                    foreach (Polozka o in group)
                    {
                        pracoviste.PridaniProcesu(o);
                    }

                    this.Pracoviste.PridaniPracoviste(pracoviste);
                }

                ganttchart.VykresleniPracoviste(this.Pracoviste.list_pracovist, plocha, Operace.NalezeniNejmladsiPolozky());
                // One grid row per workstation.
                main_canvas.Height = this.velikostMrizkyY * Operace.NalezeniPoctuPracovist();
            }
            #endregion

            ganttchart.VykresleniDneska(Operace.NalezeniPoctuPolozek(), velikostMrizkyX,
                         velikostMrizkyY, Operace.NalezeniNejmladsiPolozky(), Operace.NalezeniNejstarsiPolozky(), main_canvas);

            if (Operace.NalezeniPoctuPolozek() > 0)
            {
                // Each column covers three hours; e.g. 48 hours at 35 units gives 35 * 48 / 3 + 1
                // = 561 units.
                this.main_canvas.Width = velikostMrizkyX * Convert.ToInt32((Operace.NalezeniNejstarsiPolozky() - Operace.NalezeniNejmladsiPolozky()).TotalHours) / 3 + 1;
                this.secondary_canvas.Width = velikostMrizkyX * Convert.ToInt32((Operace.NalezeniNejstarsiPolozky() - Operace.NalezeniNejmladsiPolozky()).TotalHours) / 3 + 1;
            }
        }
        #endregion

        /// <summary>
        /// Metoda, určující funkci na doplnění seznamu o zakázky.
        /// </summary>
        #region nahrejTreeview
        private void nahrejTreeview()
        {
            if (vyberDiagramu_comboBox.Text == "Ganttův diagram zakázak")
            {
                Operace.NaplnTreeviewZakazkami(treeView, Zakazky.list_zakazek);
            }
            if (vyberDiagramu_comboBox.Text == "Ganttův diagram pracovišť")
            {
                Operace.NaplnTreeviewPracovisti(treeView, Pracoviste.list_pracovist);
            }

            // The tree is sized to the chart so both scroll to the same height.
            treeView.Height = main_canvas.Height;
        }
        #endregion

        /// <summary>
        /// Metoda, určující funkci nahrání dat do datagridu.
        /// </summary>
        #region nahrejDatagrid
        private void nahrejDatagrid()
        {
            new DataDataGridu(dataGrid, Zakazky.list_zakazek);
        }
        #endregion

        /// <summary>
        /// Metoda, pro překreslení diagramu (z důvodu potřeby několika nahrání diagramu).
        /// </summary>
        #region NahrejVseZnovu
        private void NahrejVseZnovu()
        {
            secondary_canvas.Children.Clear();
            main_canvas.Children.Clear();
            treeView.Items.Clear();

            if (vyberDiagramu_comboBox.Text == "Ganttův diagram zakázak")
            {
                // Orders are rebuilt only in the order view; in the workstation view the last
                // built orders stay for the grid and row lookups.
                Zakazky.list_zakazek.Clear();
            }
            
            Pracoviste.list_pracovist.Clear();
            
            // Drawing must come first because it builds the order and workstation lists that the
            // tree and grid read.
            vykresliData();
            nahrejTreeview();
            nahrejDatagrid();

            // Editing stays off after every redraw until a grid row is selected again.
            uprava_button.IsEnabled = false;
            odebrat_button.IsEnabled = false;

        }
        #endregion

    }
}
