/*
 * Lets the user edit one process item of an order and save it back into the shared OperaceZakazek
 * data. The constructor stores the data object and an index that counts only the visible items.
 * NahraniDat then sorts list_zakazek by Zacatek and walks every visible item until that index is
 * reached. It fills the controls from the match and remembers its order and item positions.
 * Upravit_button_Click checks the dates and required fields, parses the numbers and passes every
 * value to UpravaPolozky using those remembered positions. Storno_button_Click and a successful
 * save both close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GanttChartSoftware
{
    /// <summary>
    /// Dialog that edits one step of an order and writes it back through
    /// OperaceZakazek.UpravaPolozky.
    /// </summary>
    public class Uprava : Form
    {
        /// <summary>
        /// Nothing is added to this container in InitializeComponent, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Dispose

        /// <summary>
        /// Releases the container only on explicit disposal, when disposing is true, and then
        /// always continues to the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and places the controls and connects the three button click handlers. Hotovo and
        /// Priorita start as "0", and these values remain if NahraniDat finds no matching item.
        /// </summary>
        private void InitializeComponent()
        {
            this.Uprava_colorDialog = new System.Windows.Forms.ColorDialog();
            this.Pracoviste_textBox = new System.Windows.Forms.TextBox();
            this.pracoviste_label = new System.Windows.Forms.Label();
            this.CisloOperace_textBox = new System.Windows.Forms.TextBox();
            this.cisloOperace_label = new System.Windows.Forms.Label();
            this.Storno_button = new System.Windows.Forms.Button();
            this.Priorita_textBox = new System.Windows.Forms.TextBox();
            this.priorita_label = new System.Windows.Forms.Label();
            this.Hotovo_textBox = new System.Windows.Forms.TextBox();
            this.hotovo_label = new System.Windows.Forms.Label();
            this.Konec_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.Zacatek_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.Zakazka_textBox = new System.Windows.Forms.TextBox();
            this.Barva_button = new System.Windows.Forms.Button();
            this.Upravit_button = new System.Windows.Forms.Button();
            this.zakazka_label = new System.Windows.Forms.Label();
            this.Poznamka_richTextBox = new System.Windows.Forms.RichTextBox();
            this.poznamka_label = new System.Windows.Forms.Label();
            this.barva_label = new System.Windows.Forms.Label();
            this.konec_label = new System.Windows.Forms.Label();
            this.zacatek_label = new System.Windows.Forms.Label();
            this.pocetKusu_label = new System.Windows.Forms.Label();
            this.PocetKusu_textBox = new System.Windows.Forms.TextBox();
            this.vyrobek_label = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Vyrobek_textBox = new System.Windows.Forms.TextBox();
            this.KonecSkutecny_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ZacatekSkutecny_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.konecSkutecny_label = new System.Windows.Forms.Label();
            this.zacatekSkutecny_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Pracoviste_textBox
            // 
            this.Pracoviste_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pracoviste_textBox.Location = new System.Drawing.Point(333, 26);
            this.Pracoviste_textBox.Name = "Pracoviste_textBox";
            this.Pracoviste_textBox.Size = new System.Drawing.Size(100, 20);
            this.Pracoviste_textBox.TabIndex = 52;
            // 
            // pracoviste_label
            // 
            this.pracoviste_label.AutoSize = true;
            this.pracoviste_label.BackColor = System.Drawing.Color.Transparent;
            this.pracoviste_label.ForeColor = System.Drawing.Color.Black;
            this.pracoviste_label.Location = new System.Drawing.Point(330, 10);
            this.pracoviste_label.Name = "pracoviste_label";
            this.pracoviste_label.Size = new System.Drawing.Size(60, 13);
            this.pracoviste_label.TabIndex = 63;
            this.pracoviste_label.Text = "Pracoviště:";
            // 
            // CisloOperace_textBox
            // 
            this.CisloOperace_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CisloOperace_textBox.Location = new System.Drawing.Point(224, 26);
            this.CisloOperace_textBox.Name = "CisloOperace_textBox";
            this.CisloOperace_textBox.Size = new System.Drawing.Size(100, 20);
            this.CisloOperace_textBox.TabIndex = 51;
            // 
            // cisloOperace_label
            // 
            this.cisloOperace_label.AutoSize = true;
            this.cisloOperace_label.BackColor = System.Drawing.Color.Transparent;
            this.cisloOperace_label.ForeColor = System.Drawing.Color.Black;
            this.cisloOperace_label.Location = new System.Drawing.Point(221, 10);
            this.cisloOperace_label.Name = "cisloOperace_label";
            this.cisloOperace_label.Size = new System.Drawing.Size(76, 13);
            this.cisloOperace_label.TabIndex = 60;
            this.cisloOperace_label.Text = "Číslo operace:";
            // 
            // Storno_button
            // 
            this.Storno_button.Location = new System.Drawing.Point(233, 302);
            this.Storno_button.Name = "Storno_button";
            this.Storno_button.Size = new System.Drawing.Size(75, 23);
            this.Storno_button.TabIndex = 68;
            this.Storno_button.Text = "Zrušit";
            this.Storno_button.UseVisualStyleBackColor = true;
            this.Storno_button.Click += new System.EventHandler(this.Storno_button_Click);
            // 
            // Priorita_textBox
            // 
            this.Priorita_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Priorita_textBox.Location = new System.Drawing.Point(334, 165);
            this.Priorita_textBox.Name = "Priorita_textBox";
            this.Priorita_textBox.Size = new System.Drawing.Size(100, 20);
            this.Priorita_textBox.TabIndex = 61;
            this.Priorita_textBox.Text = "0";
            // 
            // priorita_label
            // 
            this.priorita_label.AutoSize = true;
            this.priorita_label.BackColor = System.Drawing.Color.Transparent;
            this.priorita_label.ForeColor = System.Drawing.Color.Black;
            this.priorita_label.Location = new System.Drawing.Point(331, 149);
            this.priorita_label.Name = "priorita_label";
            this.priorita_label.Size = new System.Drawing.Size(42, 13);
            this.priorita_label.TabIndex = 56;
            this.priorita_label.Text = "Priorita:";
            // 
            // Hotovo_textBox
            // 
            this.Hotovo_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hotovo_textBox.Location = new System.Drawing.Point(228, 165);
            this.Hotovo_textBox.Name = "Hotovo_textBox";
            this.Hotovo_textBox.Size = new System.Drawing.Size(100, 20);
            this.Hotovo_textBox.TabIndex = 59;
            this.Hotovo_textBox.Text = "0";
            // 
            // hotovo_label
            // 
            this.hotovo_label.AutoSize = true;
            this.hotovo_label.BackColor = System.Drawing.Color.Transparent;
            this.hotovo_label.ForeColor = System.Drawing.Color.Black;
            this.hotovo_label.Location = new System.Drawing.Point(225, 149);
            this.hotovo_label.Name = "hotovo_label";
            this.hotovo_label.Size = new System.Drawing.Size(62, 13);
            this.hotovo_label.TabIndex = 54;
            this.hotovo_label.Text = "Hotovo [%]:";
            // 
            // Konec_dateTimePicker
            // 
            this.Konec_dateTimePicker.CalendarTitleBackColor = System.Drawing.Color.White;
            this.Konec_dateTimePicker.CalendarTrailingForeColor = System.Drawing.Color.Silver;
            this.Konec_dateTimePicker.CustomFormat = "d. MMMM yyyy  (HH : mm)";
            this.Konec_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Konec_dateTimePicker.Location = new System.Drawing.Point(199, 72);
            this.Konec_dateTimePicker.Name = "Konec_dateTimePicker";
            this.Konec_dateTimePicker.Size = new System.Drawing.Size(182, 20);
            this.Konec_dateTimePicker.TabIndex = 55;
            // 
            // Zacatek_dateTimePicker
            // 
            this.Zacatek_dateTimePicker.CalendarTitleBackColor = System.Drawing.Color.White;
            this.Zacatek_dateTimePicker.CalendarTrailingForeColor = System.Drawing.Color.Silver;
            this.Zacatek_dateTimePicker.CustomFormat = "d. MMMM yyyy  (HH : mm)";
            this.Zacatek_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Zacatek_dateTimePicker.Location = new System.Drawing.Point(8, 72);
            this.Zacatek_dateTimePicker.Name = "Zacatek_dateTimePicker";
            this.Zacatek_dateTimePicker.Size = new System.Drawing.Size(185, 20);
            this.Zacatek_dateTimePicker.TabIndex = 53;
            // 
            // Zakazka_textBox
            // 
            this.Zakazka_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Zakazka_textBox.Location = new System.Drawing.Point(8, 26);
            this.Zakazka_textBox.Name = "Zakazka_textBox";
            this.Zakazka_textBox.Size = new System.Drawing.Size(100, 20);
            this.Zakazka_textBox.TabIndex = 48;
            // 
            // Barva_button
            // 
            this.Barva_button.Location = new System.Drawing.Point(228, 220);
            this.Barva_button.Name = "Barva_button";
            this.Barva_button.Size = new System.Drawing.Size(61, 15);
            this.Barva_button.TabIndex = 62;
            this.Barva_button.UseVisualStyleBackColor = true;
            this.Barva_button.Click += new System.EventHandler(this.Barva_button_Click);
            // 
            // Upravit_button
            // 
            this.Upravit_button.Location = new System.Drawing.Point(152, 302);
            this.Upravit_button.Name = "Upravit_button";
            this.Upravit_button.Size = new System.Drawing.Size(75, 23);
            this.Upravit_button.TabIndex = 66;
            this.Upravit_button.Text = "Upravit";
            this.Upravit_button.UseVisualStyleBackColor = true;
            this.Upravit_button.Click += new System.EventHandler(this.Upravit_button_Click);
            // 
            // zakazka_label
            // 
            this.zakazka_label.AutoSize = true;
            this.zakazka_label.BackColor = System.Drawing.Color.Transparent;
            this.zakazka_label.ForeColor = System.Drawing.Color.Black;
            this.zakazka_label.Location = new System.Drawing.Point(5, 10);
            this.zakazka_label.Name = "zakazka_label";
            this.zakazka_label.Size = new System.Drawing.Size(52, 13);
            this.zakazka_label.TabIndex = 43;
            this.zakazka_label.Text = "Zakázka:";
            // 
            // Poznamka_richTextBox
            // 
            this.Poznamka_richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Poznamka_richTextBox.Location = new System.Drawing.Point(8, 167);
            this.Poznamka_richTextBox.Name = "Poznamka_richTextBox";
            this.Poznamka_richTextBox.Size = new System.Drawing.Size(206, 120);
            this.Poznamka_richTextBox.TabIndex = 58;
            this.Poznamka_richTextBox.Text = "";
            // 
            // poznamka_label
            // 
            this.poznamka_label.AutoSize = true;
            this.poznamka_label.BackColor = System.Drawing.Color.Transparent;
            this.poznamka_label.ForeColor = System.Drawing.Color.Black;
            this.poznamka_label.Location = new System.Drawing.Point(5, 151);
            this.poznamka_label.Name = "poznamka_label";
            this.poznamka_label.Size = new System.Drawing.Size(60, 13);
            this.poznamka_label.TabIndex = 47;
            this.poznamka_label.Text = "Poznámka:";
            // 
            // barva_label
            // 
            this.barva_label.AutoSize = true;
            this.barva_label.BackColor = System.Drawing.Color.Transparent;
            this.barva_label.ForeColor = System.Drawing.Color.Black;
            this.barva_label.Location = new System.Drawing.Point(225, 202);
            this.barva_label.Name = "barva_label";
            this.barva_label.Size = new System.Drawing.Size(38, 13);
            this.barva_label.TabIndex = 46;
            this.barva_label.Text = "Barva:";
            // 
            // konec_label
            // 
            this.konec_label.AutoSize = true;
            this.konec_label.BackColor = System.Drawing.Color.Transparent;
            this.konec_label.ForeColor = System.Drawing.Color.Black;
            this.konec_label.Location = new System.Drawing.Point(196, 56);
            this.konec_label.Name = "konec_label";
            this.konec_label.Size = new System.Drawing.Size(93, 13);
            this.konec_label.TabIndex = 45;
            this.konec_label.Text = "Plánovaný konec:";
            // 
            // zacatek_label
            // 
            this.zacatek_label.AutoSize = true;
            this.zacatek_label.BackColor = System.Drawing.Color.Transparent;
            this.zacatek_label.ForeColor = System.Drawing.Color.Black;
            this.zacatek_label.Location = new System.Drawing.Point(5, 56);
            this.zacatek_label.Name = "zacatek_label";
            this.zacatek_label.Size = new System.Drawing.Size(101, 13);
            this.zacatek_label.TabIndex = 44;
            this.zacatek_label.Text = "Plánovaný začátek:";
            // 
            // pocetKusu_label
            // 
            this.pocetKusu_label.AutoSize = true;
            this.pocetKusu_label.BackColor = System.Drawing.Color.Transparent;
            this.pocetKusu_label.ForeColor = System.Drawing.Color.Black;
            this.pocetKusu_label.Location = new System.Drawing.Point(331, 204);
            this.pocetKusu_label.Name = "pocetKusu_label";
            this.pocetKusu_label.Size = new System.Drawing.Size(64, 13);
            this.pocetKusu_label.TabIndex = 65;
            this.pocetKusu_label.Text = "Počet kusů:";
            // 
            // PocetKusu_textBox
            // 
            this.PocetKusu_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PocetKusu_textBox.Location = new System.Drawing.Point(334, 220);
            this.PocetKusu_textBox.Name = "PocetKusu_textBox";
            this.PocetKusu_textBox.Size = new System.Drawing.Size(99, 20);
            this.PocetKusu_textBox.TabIndex = 64;
            // 
            // vyrobek_label
            // 
            this.vyrobek_label.AutoSize = true;
            this.vyrobek_label.BackColor = System.Drawing.Color.Transparent;
            this.vyrobek_label.ForeColor = System.Drawing.Color.Black;
            this.vyrobek_label.Location = new System.Drawing.Point(113, 8);
            this.vyrobek_label.Name = "vyrobek_label";
            this.vyrobek_label.Size = new System.Drawing.Size(49, 13);
            this.vyrobek_label.TabIndex = 67;
            this.vyrobek_label.Text = "Vyrobek:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Vyrobek_textBox
            // 
            this.Vyrobek_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Vyrobek_textBox.Location = new System.Drawing.Point(116, 26);
            this.Vyrobek_textBox.Name = "Vyrobek_textBox";
            this.Vyrobek_textBox.Size = new System.Drawing.Size(100, 20);
            this.Vyrobek_textBox.TabIndex = 50;
            // 
            // KonecSkutecny_dateTimePicker
            // 
            this.KonecSkutecny_dateTimePicker.CalendarTitleBackColor = System.Drawing.Color.White;
            this.KonecSkutecny_dateTimePicker.CalendarTrailingForeColor = System.Drawing.Color.Silver;
            this.KonecSkutecny_dateTimePicker.CustomFormat = "d. MMMM yyyy  (HH : mm)";
            this.KonecSkutecny_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.KonecSkutecny_dateTimePicker.Location = new System.Drawing.Point(199, 116);
            this.KonecSkutecny_dateTimePicker.Name = "KonecSkutecny_dateTimePicker";
            this.KonecSkutecny_dateTimePicker.Size = new System.Drawing.Size(182, 20);
            this.KonecSkutecny_dateTimePicker.TabIndex = 57;
            // 
            // ZacatekSkutecny_dateTimePicker
            // 
            this.ZacatekSkutecny_dateTimePicker.CalendarTitleBackColor = System.Drawing.Color.White;
            this.ZacatekSkutecny_dateTimePicker.CalendarTrailingForeColor = System.Drawing.Color.Silver;
            this.ZacatekSkutecny_dateTimePicker.CustomFormat = "d. MMMM yyyy  (HH : mm)";
            this.ZacatekSkutecny_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ZacatekSkutecny_dateTimePicker.Location = new System.Drawing.Point(8, 116);
            this.ZacatekSkutecny_dateTimePicker.Name = "ZacatekSkutecny_dateTimePicker";
            this.ZacatekSkutecny_dateTimePicker.Size = new System.Drawing.Size(185, 20);
            this.ZacatekSkutecny_dateTimePicker.TabIndex = 56;
            // 
            // konecSkutecny_label
            // 
            this.konecSkutecny_label.AutoSize = true;
            this.konecSkutecny_label.BackColor = System.Drawing.Color.Transparent;
            this.konecSkutecny_label.ForeColor = System.Drawing.Color.Black;
            this.konecSkutecny_label.Location = new System.Drawing.Point(196, 100);
            this.konecSkutecny_label.Name = "konecSkutecny_label";
            this.konecSkutecny_label.Size = new System.Drawing.Size(88, 13);
            this.konecSkutecny_label.TabIndex = 70;
            this.konecSkutecny_label.Text = "Skutečný konec:";
            // 
            // zacatekSkutecny_label
            // 
            this.zacatekSkutecny_label.AutoSize = true;
            this.zacatekSkutecny_label.BackColor = System.Drawing.Color.Transparent;
            this.zacatekSkutecny_label.ForeColor = System.Drawing.Color.Black;
            this.zacatekSkutecny_label.Location = new System.Drawing.Point(5, 100);
            this.zacatekSkutecny_label.Name = "zacatekSkutecny_label";
            this.zacatekSkutecny_label.Size = new System.Drawing.Size(96, 13);
            this.zacatekSkutecny_label.TabIndex = 69;
            this.zacatekSkutecny_label.Text = "Skutečný začátek:";
            // 
            // Uprava
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::WpfApplication1.Properties.Resources.newBG;
            this.ClientSize = new System.Drawing.Size(448, 336);
            this.Controls.Add(this.KonecSkutecny_dateTimePicker);
            this.Controls.Add(this.ZacatekSkutecny_dateTimePicker);
            this.Controls.Add(this.konecSkutecny_label);
            this.Controls.Add(this.zacatekSkutecny_label);
            this.Controls.Add(this.Vyrobek_textBox);
            this.Controls.Add(this.vyrobek_label);
            this.Controls.Add(this.PocetKusu_textBox);
            this.Controls.Add(this.pocetKusu_label);
            this.Controls.Add(this.Pracoviste_textBox);
            this.Controls.Add(this.pracoviste_label);
            this.Controls.Add(this.CisloOperace_textBox);
            this.Controls.Add(this.cisloOperace_label);
            this.Controls.Add(this.Storno_button);
            this.Controls.Add(this.Priorita_textBox);
            this.Controls.Add(this.priorita_label);
            this.Controls.Add(this.Hotovo_textBox);
            this.Controls.Add(this.hotovo_label);
            this.Controls.Add(this.Konec_dateTimePicker);
            this.Controls.Add(this.Zacatek_dateTimePicker);
            this.Controls.Add(this.Zakazka_textBox);
            this.Controls.Add(this.Barva_button);
            this.Controls.Add(this.Upravit_button);
            this.Controls.Add(this.zakazka_label);
            this.Controls.Add(this.Poznamka_richTextBox);
            this.Controls.Add(this.poznamka_label);
            this.Controls.Add(this.barva_label);
            this.Controls.Add(this.konec_label);
            this.Controls.Add(this.zacatek_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Uprava";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Úprava procesů";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The shared order data. NahraniDat reorders its list_zakazek, and the save step writes
        /// through UpravaPolozky on this object.
        /// </summary>
        private OperaceZakazek zakazka;

        //Index zvolené položky
        private int zvolenaPolozka;

        //Index zvolené položky v její zakázce
        private int cisloPolozky;

        //Index zakázky pro uložení změn
        private int cisloZakazky;

        /// <summary>
        /// Opened by Barva_button_Click. The chosen colour is kept only as Barva_button's
        /// BackColor, which the save step reads.
        /// </summary>
        private ColorDialog Uprava_colorDialog;
        private TextBox Pracoviste_textBox;
        private Label pracoviste_label;
        private TextBox CisloOperace_textBox;
        private Label cisloOperace_label;
        private Button Storno_button;
        private TextBox Priorita_textBox;
        private Label priorita_label;
        private TextBox Hotovo_textBox;
        private Label hotovo_label;
        private DateTimePicker Konec_dateTimePicker;
        private DateTimePicker Zacatek_dateTimePicker;
        private TextBox Zakazka_textBox;
        private Button Barva_button;
        private Button Upravit_button;
        private Label zakazka_label;
        private RichTextBox Poznamka_richTextBox;
        private Label poznamka_label;
        private Label barva_label;
        private Label konec_label;
        private Label zacatek_label;
        private Label pocetKusu_label;
        private TextBox PocetKusu_textBox;
        private Label vyrobek_label;
        private OpenFileDialog openFileDialog1;
        private TextBox Vyrobek_textBox;
        private DateTimePicker KonecSkutecny_dateTimePicker;
        private DateTimePicker ZacatekSkutecny_dateTimePicker;
        private Label konecSkutecny_label;
        private Label zacatekSkutecny_label;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Uprava(OperaceZakazek zakazka, int zvolenaPolozka)
        {
            // The controls must exist before NahraniDat fills them, so this call comes first.
            InitializeComponent();

            this.zakazka = zakazka;
            this.zvolenaPolozka = zvolenaPolozka;

            // Must run after both fields are set, because it reads zakazka and zvolenaPolozka.
            NahraniDat();
        }

        /// <summary>
        /// Načte do formuláře data ze zvolené položky
        /// </summary>
        private void NahraniDat()
        {
            //Seřazení zakázek podle začátku
            zakazka.list_zakazek = zakazka.list_zakazek.OrderBy(o => o.Zacatek).ToList();

            // Counts the visible items already passed, so it matches the row numbering of the
            // grid.
            int zobrazenych = 0;
            for (int i = 0; i < zakazka.list_zakazek.Count; i++)
            {
                // For example, order 0 has items visible, hidden, visible and zvolenaPolozka is 2.
                // Item 0 raises the count to 1, item 1 is skipped, and item 2 raises it to 2. The
                // next order's first visible item is then the match.
                for (int j = 0; j < zakazka.list_zakazek[i].Polozky.Count; j++)
                {
                    //Započítávají se jen procesy zobrazené v datagridu
                    if (!(zakazka.list_zakazek[i].Polozky[j].Zobrazeni && zakazka.list_zakazek[i].Polozky[j].Zobrazeni2))
                    {
                        // Hidden items skip the increment below, so they never shift the numbering
                        // of later visible items.
                        continue;
                    }

                    // zvolenaPolozka counts the items the grid shows across all orders;
                    // zobrazenych is the number of those before the current one.
                    if (zvolenaPolozka == zobrazenych)
                    {
                        this.Zakazka_textBox.Text = zakazka.list_zakazek[i].Polozky[j].Zakazka;
                        this.CisloOperace_textBox.Text = zakazka.list_zakazek[i].Polozky[j].CisloOperace;
                        this.Pracoviste_textBox.Text = zakazka.list_zakazek[i].Polozky[j].Pracoviste;
                        // A DateTimePicker throws if Value falls outside its MinDate to MaxDate
                        // range. An item with such a date therefore makes the constructor fail.
                        this.Zacatek_dateTimePicker.Value = zakazka.list_zakazek[i].Polozky[j].Zacatek;
                        this.Konec_dateTimePicker.Value = zakazka.list_zakazek[i].Polozky[j].Konec;
                        this.ZacatekSkutecny_dateTimePicker.Value = zakazka.list_zakazek[i].Polozky[j].ZacatekSkutecny;
                        this.KonecSkutecny_dateTimePicker.Value = zakazka.list_zakazek[i].Polozky[j].KonecSkutecny;
                        this.Hotovo_textBox.Text = zakazka.list_zakazek[i].Polozky[j].Hotovo.ToString();
                        this.Priorita_textBox.Text = zakazka.list_zakazek[i].Polozky[j].Priorita.ToString();
                        this.PocetKusu_textBox.Text = zakazka.list_zakazek[i].Polozky[j].PocetKusu.ToString();
                        this.Vyrobek_textBox.Text = zakazka.list_zakazek[i].Polozky[j].Vyrobek;
                        this.Poznamka_richTextBox.Text = zakazka.list_zakazek[i].Polozky[j].Poznamka;
                        // The bar colour is rebuilt from the four stored bytes, in A, R, G, B
                        // order, the same order used when saving.
                        this.Barva_button.BackColor = Color.FromArgb(zakazka.list_zakazek[i].Polozky[j].BarvaA, zakazka.list_zakazek[i].Polozky[j].BarvaR, zakazka.list_zakazek[i].Polozky[j].BarvaG, zakazka.list_zakazek[i].Polozky[j].BarvaB);

                        // These are positions in the list after the sort above. They point at the
                        // right item only while list_zakazek keeps that order until the save.
                        this.cisloZakazky = i;
                        this.cisloPolozky = j;
                        // Setting i past the end and then breaking leaves both loops at once. If
                        // nothing matches, cisloZakazky stays 0 and the controls keep their
                        // designer defaults.
                        i = zakazka.list_zakazek.Count;
                        break;
                    }

                    // Reached only for visible items that are not the chosen one.
                    zobrazenych++;
                }
            }
        }

        /// <summary>
        /// Metoda pro zvolení barvy procesů
        /// </summary>
        private void Barva_button_Click(object sender, EventArgs e)
        {
            // If the dialog is cancelled, the button keeps its previous colour and that colour is
            // what gets saved.
            if (this.Uprava_colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Barva_button.BackColor = this.Uprava_colorDialog.Color;
            }
        }

        /// <summary>
        /// Zrušení akce a zavření formuláře
        /// </summary>
        private void Storno_button_Click(object sender, EventArgs e)
        {
            // Closes without calling UpravaPolozky, so only the sort done during loading has
            // changed the data.
            this.Close();
        }

        /// <summary>
        /// Metoda pro uložení upravených informací a zavření formuláře
        /// </summary>
        private void Upravit_button_Click(object sender, EventArgs e)
        {
            // Ends up to one second before the start are still accepted. For example, start
            // 10:00:00.8 and end 10:00:00 passes, because 10:00:01 is not earlier than the start.
            // The planned and the actual pair are each checked on their own.
            if (this.Konec_dateTimePicker.Value.AddSeconds(1) < this.Zacatek_dateTimePicker.Value || this.KonecSkutecny_dateTimePicker.Value.AddSeconds(1) < this.ZacatekSkutecny_dateTimePicker.Value)
            {
                // The form stays open and nothing is saved, so the user can correct the dates.
                MessageBox.Show("Proces nemůže skončit dříve než začne");
                return;
            }

            // Only the first row is required. The note may be empty, and the numeric fields are
            // checked only by parsing.
            if (this.Zakazka_textBox.Text == "" || this.Vyrobek_textBox.Text == "" || this.CisloOperace_textBox.Text == "" || this.Pracoviste_textBox.Text == "")
            {
                // The message asks for every field of the first row to be filled; as with the date
                // check, the form stays open and nothing is saved.
                MessageBox.Show("Položky z prvního řádku musí být vyplněné všechny");
                return;
            }

            try
            {
                // Only values above 100 are cut down; negative percentages pass unchanged. A
                // non-numeric or empty text here, or in the priority or piece count, makes
                // Convert.ToInt32 throw FormatException, which is caught below.
                if (Convert.ToInt32(this.Hotovo_textBox.Text) > 100) { this.Hotovo_textBox.Text = "100"; }

                // Hotovo is parsed again after the clamp, so an entry of 250 is saved as 100. The
                // colour is split into A, R, G and B bytes in the same order NahraniDat uses to
                // rebuild it.
                zakazka.UpravaPolozky
                (cisloZakazky, cisloPolozky, this.Zakazka_textBox.Text, this.Vyrobek_textBox.Text, this.CisloOperace_textBox.Text, this.Pracoviste_textBox.Text,
                this.Zacatek_dateTimePicker.Value, this.Konec_dateTimePicker.Value, this.ZacatekSkutecny_dateTimePicker.Value, this.KonecSkutecny_dateTimePicker.Value,
                Convert.ToInt32(this.Hotovo_textBox.Text), Convert.ToInt32(this.Priorita_textBox.Text), Convert.ToInt32(this.PocetKusu_textBox.Text),
                this.Poznamka_richTextBox.Text, this.Barva_button.BackColor.A, this.Barva_button.BackColor.R, this.Barva_button.BackColor.G, this.Barva_button.BackColor.B);
                // The form closes only after the save call returns without an exception. On any
                // error it stays open with the entered values.
                this.Close();
            }
            catch (Exception ex)
            {
                // Every exception from parsing or from UpravaPolozky ends here, shown with its own
                // message.
                MessageBox.Show(ex.Message, "Špatně zadaná data!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
