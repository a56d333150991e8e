/*
 * Lets the user build a dish from ingredients picked in a Creacion dialog, prices it live, and
 * writes it to the database. Each ingredient is added to listView1 and, as one text line, to
 * IngredientesBox. Changes to the list, the pricing mode, the percentage, the multiplier, the
 * portion count or the VAT rate rerun Calcular, which rebuilds every result box from the list's
 * cost column. Saving checks the name and the ingredients, rejects a duplicate name through
 * Existe, inserts the dish row, reads back its Id and then inserts one ingredient row per list
 * item under that Id. Window size, VAT settings and panel scrolling live in a current-user
 * registry key; the constructor reads them and every close writes them back.
 */
namespace solvotro
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Media;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Dish costing form. It sums the ingredient costs, applies a percentage or a multiplier,
    /// splits the result into portions with optional VAT, and stores the dish in Table2 with one
    /// Table4 row per ingredient.
    /// </summary>
    public class Plato : Form
    {
        private IContainer components;
        private TextBox NombrePlato;
        private Label label1;
        private Button button1;
        /// <summary>
        /// Code reads its four columns by position: 0 is the quantity, 1 the measure, 2 the product
        /// and 3 the cost text with the currency suffix. Calcular and both save paths depend on
        /// that order.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button Guardar;
        private Button Volcer;
        private Glass.GlassButton glassButton1;
        /// <summary>
        /// Shows the dish price after the percentage or multiplier, plus VAT when Iva is checked.
        /// Calcular writes this box and then reparses its own text to add VAT.
        /// </summary>
        private TextBox PrecioScandallo;
        private Label label2;
        /// <summary>
        /// Raw sum of the cost column, before any markup or VAT.
        /// </summary>
        private TextBox PrecioBruto;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Percentage added in % mode. It is enabled only while that mode is selected.
        /// </summary>
        private NumericUpDown TantoporCiento;
        private Label label6;
        /// <summary>
        /// Factor used in X mode. It starts at 1, so the price equals the raw cost until the user
        /// changes it.
        /// </summary>
        private NumericUpDown Multiplica;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Label label5;
        /// <summary>
        /// Number of portions. At its starting value of 0, Calcular leaves the per-portion boxes
        /// blank.
        /// </summary>
        private NumericUpDown TotalRacione;
        private Label label7;
        /// <summary>
        /// Per-portion price, with VAT on top when Iva is checked.
        /// </summary>
        private TextBox PrecioRacion;
        private Panel panel1;
        private TextBox RacionBruto;
        private Label label8;
        private TextBox Beneficio;
        private Label label10;
        private Label label11;
        private TextBox GanaRacion;
        /// <summary>
        /// Filled from Table3 and saved as the Material column of the dish.
        /// </summary>
        private ComboBox TipodePlato;
        private Label label12;
        /// <summary>
        /// Only its Click event recalculates. Its Checked state is also persisted as AplicarIva.
        /// </summary>
        private CheckBox Iva;
        /// <summary>
        /// Switches scrolling of the results panel on and off and remembers the choice as Deslizar.
        /// </summary>
        private CheckBox checkBox1;
        private Linea linea1;
        private Linea linea2;
        private Button button2;
        /// <summary>
        /// Holds one "quantity*measure*product" line per added ingredient; the save buttons refuse
        /// to run while it is empty.
        /// </summary>
        public string IngredientesBox = "";
        /// <summary>
        /// Moneda2 is the bare currency text from the registry; Moneda is the same text with a
        /// leading space, used as a literal suffix in number formats.
        /// </summary>
        private string Moneda = "";
        private string Moneda2 = "";
        /// <summary>
        /// VAT rate in percent, applied to both the dish total and the per-portion price.
        /// </summary>
        private NumericUpDown CambiaIva;
        /// <summary>
        /// Toggled by button3_Click.
        /// </summary>
        public int Activado;
        /// <summary>
        /// Set to 1 once an ingredient is added, so Volcer_Click asks before closing.
        /// </summary>
        public int Modificado;

        /// <summary>
        /// grupo is the dish type to preselect. If it matches none of the loaded groups it still
        /// becomes the combo's text, and it is saved as Material.
        /// </summary>
        public Plato(string grupo)
        {
            // Moneda must be read before InitializeComponent, because control events raised during
            // start-up run Calcular, which formats with it.
            RegistryKey ventanas = Microsoft.Win32.Registry.CurrentUser;
            // CreateSubKey opens the key and creates it on first run, so later reads find missing
            // values rather than a missing key.
            ventanas = ventanas.CreateSubKey(@"Software\DalvaRix\Escandallo\Ventanas");
            // A missing value becomes an empty string through Convert.ToString, so Moneda is then
            // a single space.
            this.Moneda2 = Convert.ToString(ventanas.GetValue("Moneda"));
            ventanas.Close();
            this.Moneda = " " + this.Moneda2;
            this.InitializeComponent();
            // Runs after InitializeComponent because it writes into the controls. Setting
            // CambiaIva here raises its ValueChanged, which refreshes the VAT label.
            this.LeerVentana();
            this.CargarGenero();
            // Set after CargarGenero so the caller's dish type replaces the first group that
            // CargarGenero selects.
            this.TipodePlato.Text = grupo;
        }

        /// <summary>
        /// components is released only when disposing from code; the base form then frees the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The starting values matter to Calcular: X
        /// mode is checked, the multiplier starts at 1 and steps by 0.05 with two decimals, and the
        /// percentage box is disabled with a range of 0 to 999. Portions run from 0 to 1000 and
        /// start at 0, and the VAT rate starts at 7. The save, back and delete buttons, the
        /// checkbox and the results panel anchor to the bottom, so resizing the form moves them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Plato));
            this.NombrePlato = new TextBox();
            this.label1 = new Label();
            this.button1 = new Button();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.Guardar = new Button();
            this.Volcer = new Button();
            this.PrecioScandallo = new TextBox();
            this.label2 = new Label();
            this.PrecioBruto = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.TantoporCiento = new NumericUpDown();
            this.label6 = new Label();
            this.Multiplica = new NumericUpDown();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.label5 = new Label();
            this.TotalRacione = new NumericUpDown();
            this.label7 = new Label();
            this.PrecioRacion = new TextBox();
            this.panel1 = new Panel();
            this.label11 = new Label();
            this.GanaRacion = new TextBox();
            this.Beneficio = new TextBox();
            this.label10 = new Label();
            this.RacionBruto = new TextBox();
            this.label8 = new Label();
            this.TipodePlato = new ComboBox();
            this.label12 = new Label();
            this.Iva = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.button2 = new Button();
            this.CambiaIva = new NumericUpDown();
            this.glassButton1 = new Glass.GlassButton();
            this.linea2 = new Linea();
            this.linea1 = new Linea();
            ((ISupportInitialize)this.TantoporCiento).BeginInit();
            ((ISupportInitialize)this.Multiplica).BeginInit();
            ((ISupportInitialize)this.TotalRacione).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.CambiaIva).BeginInit();
            this.SuspendLayout();
            this.NombrePlato.Location = new Point(12, 36);
            this.NombrePlato.Name = "NombrePlato";
            this.NombrePlato.Size = new Size(608, 20);
            this.NombrePlato.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nombre del Plato";
            this.button1.Location = new Point(15, 73);
            this.button1.Name = "button1";
            this.button1.Size = new Size(115, 29);
            this.button1.TabIndex = 1;
            this.button1.Text = "Añadir Ingrediente";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4 });
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.ImeMode = ImeMode.NoControl;
            this.listView1.Location = new Point(15, 108);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(605, 241);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.columnHeader1.Text = "Cantidades";
            this.columnHeader1.Width = 80;
            this.columnHeader2.Text = "Medidas";
            this.columnHeader2.Width = 100;
            this.columnHeader3.Text = "Ingrediente";
            this.columnHeader3.Width = 300;
            this.columnHeader4.Text = "Escandallo";
            this.columnHeader4.TextAlign = HorizontalAlignment.Right;
            this.columnHeader4.Width = 100;
            this.Guardar.Anchor = AnchorStyles.Bottom;
            this.Guardar.Location = new Point(15, 413);
            this.Guardar.Name = "Guardar";
            this.Guardar.Size = new Size(135, 40);
            this.Guardar.TabIndex = 10;
            this.Guardar.Text = "Guardar";
            this.Guardar.UseVisualStyleBackColor = true;
            this.Guardar.Click += new EventHandler(this.Guardar_Click);
            this.Volcer.Anchor = AnchorStyles.Bottom;
            this.Volcer.Location = new Point(15, 467);
            this.Volcer.Name = "Volcer";
            this.Volcer.Size = new Size(135, 40);
            this.Volcer.TabIndex = 11;
            this.Volcer.Text = "Volver sin Guardar";
            this.Volcer.UseVisualStyleBackColor = true;
            this.Volcer.Click += new EventHandler(this.Volcer_Click);
            this.PrecioScandallo.BackColor = SystemColors.InactiveCaption;
            this.PrecioScandallo.BorderStyle = BorderStyle.FixedSingle;
            this.PrecioScandallo.Location = new Point(135, 87);
            this.PrecioScandallo.Name = "PrecioScandallo";
            this.PrecioScandallo.ReadOnly = true;
            this.PrecioScandallo.Size = new Size(127, 20);
            this.PrecioScandallo.TabIndex = 6;
            this.PrecioScandallo.TextAlign = HorizontalAlignment.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(58, 89);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Precio Total :";
            this.PrecioBruto.BackColor = Color.Khaki;
            this.PrecioBruto.BorderStyle = BorderStyle.FixedSingle;
            this.PrecioBruto.Location = new Point(135, 7);
            this.PrecioBruto.Name = "PrecioBruto";
            this.PrecioBruto.ReadOnly = true;
            this.PrecioBruto.Size = new Size(127, 20);
            this.PrecioBruto.TabIndex = 8;
            this.PrecioBruto.TextAlign = HorizontalAlignment.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(58, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(71, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Precio Bruto :";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(5, 35);
            this.label4.Name = "label4";
            this.label4.Size = new Size(124, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Añadir Tanto por ciento :";
            this.TantoporCiento.Enabled = false;
            this.TantoporCiento.Location = new Point(135, 33);
            this.TantoporCiento.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.TantoporCiento.Name = "TantoporCiento";
            this.TantoporCiento.Size = new Size(52, 20);
            this.TantoporCiento.TabIndex = 4;
            this.TantoporCiento.TextAlign = HorizontalAlignment.Right;
            this.TantoporCiento.ValueChanged += new EventHandler(this.TantoporCiento_ValueChanged);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(50, 63);
            this.label6.Name = "label6";
            this.label6.Size = new Size(79, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "o Multiplicar X :";
            this.Multiplica.DecimalPlaces = 2;
            this.Multiplica.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.Multiplica.Location = new Point(135, 61);
            this.Multiplica.Name = "Multiplica";
            this.Multiplica.Size = new Size(52, 20);
            this.Multiplica.TabIndex = 6;
            this.Multiplica.TextAlign = HorizontalAlignment.Right;
            this.Multiplica.ThousandsSeparator = true;
            this.Multiplica.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.Multiplica.ValueChanged += new EventHandler(this.Multiplica_ValueChanged);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(193, 35);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(33, 17);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.Text = "%";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new Point(193, 61);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(32, 17);
            this.radioButton2.TabIndex = 7;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "X";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(43, 166);
            this.label5.Name = "label5";
            this.label5.Size = new Size(85, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Total Raciones :";
            this.TotalRacione.Location = new Point(135, 164);
            this.TotalRacione.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.TotalRacione.Name = "TotalRacione";
            this.TotalRacione.Size = new Size(52, 20);
            this.TotalRacione.TabIndex = 8;
            this.TotalRacione.TextAlign = HorizontalAlignment.Right;
            this.TotalRacione.ValueChanged += new EventHandler(this.TotalRacione_ValueChanged);
            this.label7.AutoSize = true;
            this.label7.Location = new Point(48, 219);
            this.label7.Name = "label7";
            this.label7.Size = new Size(80, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "Precio Ración :";
            this.PrecioRacion.BackColor = SystemColors.InactiveCaption;
            this.PrecioRacion.BorderStyle = BorderStyle.FixedSingle;
            this.PrecioRacion.Location = new Point(135, 217);
            this.PrecioRacion.Name = "PrecioRacion";
            this.PrecioRacion.ReadOnly = true;
            this.PrecioRacion.Size = new Size(127, 20);
            this.PrecioRacion.TabIndex = 20;
            this.PrecioRacion.TextAlign = HorizontalAlignment.Right;
            this.panel1.Anchor = AnchorStyles.Bottom;
            this.panel1.AutoScrollMargin = new Size(0, 200);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.linea2);
            this.panel1.Controls.Add(this.linea1);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.GanaRacion);
            this.panel1.Controls.Add(this.Beneficio);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.RacionBruto);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.PrecioScandallo);
            this.panel1.Controls.Add(this.PrecioRacion);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.TotalRacione);
            this.panel1.Controls.Add(this.PrecioBruto);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.TantoporCiento);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.Multiplica);
            this.panel1.Location = new Point(309, 361);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(311, 281);
            this.panel1.TabIndex = 22;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(19, 245);
            this.label11.Name = "label11";
            this.label11.Size = new Size(109, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "Ganancias x Ración :";
            this.GanaRacion.BackColor = Color.FromArgb(192, 255, 192);
            this.GanaRacion.BorderStyle = BorderStyle.FixedSingle;
            this.GanaRacion.Location = new Point(135, 243);
            this.GanaRacion.Name = "GanaRacion";
            this.GanaRacion.ReadOnly = true;
            this.GanaRacion.Size = new Size(127, 20);
            this.GanaRacion.TabIndex = 27;
            this.GanaRacion.TextAlign = HorizontalAlignment.Right;
            this.Beneficio.BackColor = Color.FromArgb(192, 255, 192);
            this.Beneficio.BorderStyle = BorderStyle.FixedSingle;
            this.Beneficio.Location = new Point(135, 117);
            this.Beneficio.Name = "Beneficio";
            this.Beneficio.ReadOnly = true;
            this.Beneficio.Size = new Size(127, 20);
            this.Beneficio.TabIndex = 25;
            this.Beneficio.TextAlign = HorizontalAlignment.Right;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(64, 119);
            this.label10.Name = "label10";
            this.label10.Size = new Size(64, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = "Ganancias :";
            this.RacionBruto.BackColor = Color.Khaki;
            this.RacionBruto.BorderStyle = BorderStyle.FixedSingle;
            this.RacionBruto.Location = new Point(135, 191);
            this.RacionBruto.Name = "RacionBruto";
            this.RacionBruto.ReadOnly = true;
            this.RacionBruto.Size = new Size(127, 20);
            this.RacionBruto.TabIndex = 23;
            this.RacionBruto.TextAlign = HorizontalAlignment.Right;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(23, 194);
            this.label8.Name = "label8";
            this.label8.Size = new Size(105, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "Precio Bruto Ración:";
            this.TipodePlato.FormattingEnabled = true;
            this.TipodePlato.Location = new Point(462, 66);
            this.TipodePlato.Name = "TipodePlato";
            this.TipodePlato.Size = new Size(156, 21);
            this.TipodePlato.TabIndex = 2;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(335, 69);
            this.label12.Name = "label12";
            this.label12.Size = new Size(127, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Tipo de plato  ( Grupos ) :";
            this.Iva.AutoSize = true;
            this.Iva.Location = new Point(503, 12);
            this.Iva.Name = "Iva";
            this.Iva.Size = new Size(110, 17);
            this.Iva.TabIndex = 12;
            this.Iva.Text = "Aplicar 7% de IVA";
            this.Iva.UseVisualStyleBackColor = true;
            this.Iva.Click += new EventHandler(this.Iva_Click);
            this.Iva.CheckedChanged += new EventHandler(this.Iva_CheckedChanged_1);
            this.checkBox1.Anchor = AnchorStyles.Bottom;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(240, 367);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(63, 17);
            this.checkBox1.TabIndex = 25;
            this.checkBox1.Text = "Deslizar";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new EventHandler(this.checkBox1_Click);
            this.button2.Location = new Point(136, 73);
            this.button2.Name = "button2";
            this.button2.Size = new Size(115, 29);
            this.button2.TabIndex = 26;
            this.button2.Text = "Añadir Receta";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.CambiaIva.Location = new Point(455, 10);
            this.CambiaIva.Name = "CambiaIva";
            this.CambiaIva.Size = new Size(42, 20);
            this.CambiaIva.TabIndex = 27;
            this.CambiaIva.Value = new decimal(new int[] { 7, 0, 0, 0 });
            this.CambiaIva.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
            this.glassButton1.Anchor = AnchorStyles.Bottom;
            this.glassButton1.InnerBorderColor = Color.Maroon;
            this.glassButton1.Location = new Point(15, 355);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.Size = new Size(114, 25);
            this.glassButton1.TabIndex = 9;
            this.glassButton1.Text = "Borrar Ingrediente";
            this.glassButton1.Click += new EventHandler(this.glassButton1_Click);
            this.linea2.Color_A = Color.Empty;
            this.linea2.Color_B = Color.Empty;
            this.linea2.Location = new Point(9, 278);
            this.linea2.MinimumSize = new Size(2, 2);
            this.linea2.Name = "linea2";
            this.linea2.Posicion = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.linea2.Sentido = Linea.Vertical.Linea3D;
            this.linea2.Size = new Size(279, 10);
            this.linea2.TabIndex = 30;
            this.linea2.Texto3D = null;
            this.linea1.Color_A = Color.Empty;
            this.linea1.Color_B = Color.Empty;
            this.linea1.Location = new Point(9, 151);
            this.linea1.MinimumSize = new Size(2, 2);
            this.linea1.Name = "linea1";
            this.linea1.Posicion = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.linea1.Sentido = Linea.Vertical.Linea3D;
            this.linea1.Size = new Size(279, 10);
            this.linea1.TabIndex = 29;
            this.linea1.Texto3D = null;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 660);
            this.Controls.Add(this.CambiaIva);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.Iva);
            this.Controls.Add(this.glassButton1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.TipodePlato);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Volcer);
            this.Controls.Add(this.Guardar);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NombrePlato);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(650, 950);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(650, 500);
            this.Name = "Plato";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Creación del Nuevo Plato";
            this.Load += new EventHandler(this.Plato_Load);
            this.FormClosed += new FormClosedEventHandler(this.Plato_FormClosed);
            ((ISupportInitialize)this.TantoporCiento).EndInit();
            ((ISupportInitialize)this.Multiplica).EndInit();
            ((ISupportInitialize)this.TotalRacione).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.CambiaIva).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Opens Creacion modally and reads its four T properties after it closes. The sound plays
        /// only when a row is actually added.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SoundPlayer player = new SoundPlayer(Properties.Resources.Slapstick);
            Creacion creacion = new Creacion();
            creacion.ShowDialog();
            // An empty product name means the dialog closed without an ingredient, so nothing is
            // added.
            if (creacion.TProducto != "")
            {
                string tProducto = creacion.TProducto;
                string tMedida = creacion.TMedida;
                string tPrecio = creacion.TPrecio;
                string tCantidades = creacion.TCantidades;
                // Subitem order matches the column headers, which the rest of the form reads by
                // index.
                ListViewItem item = new ListViewItem(new string[] { tCantidades, tMedida, tProducto, tPrecio }, -1, Color.Empty, Color.White, null);
                this.listView1.Items.AddRange(new ListViewItem[] { item });
                player.Play();
                // Calcular reads only the list, so it already sees the new row here.
                this.Calcular();
                // glassButton1_Click rebuilds this exact text from a row's cells to find and cut
                // the same line, for example "2*kg*rice\n".
                this.IngredientesBox += tCantidades + "*" + tMedida + "*" + tProducto + "\n";
                // Selects the first row so the delete button has a selection to act on.
                this.listView1.Items[0].Selected = true;
                this.Modificado = 1;
            }
        }

        /// <summary>
        /// Saves like Guardar_Click and then opens Receta for the new Id. The window settings are
        /// still saved by Plato_FormClosed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Same checks as Guardar_Click. An empty name or ingredient list shows a message, and
            // nothing is written.
            if (this.NombrePlato.Text == "")
            {
                MessageBox.Show("No pueden quedar campos vacios...\nTienes que dar un nombre al plato.");
            }
            else if (this.IngredientesBox == "")
            {
                MessageBox.Show("No inserto ingredientes en la elaboración del nuevo plato", "Error por que faltan datos...", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            else if (!this.Existe(this.NombrePlato.Text))
            {
                string connectionString = Properties.Settings.Default.escandalloConnectionString;
                string insertPlato = "INSERT INTO Table2 (Plato,Ingredientes,Tanto,Multiplicar,TantoValor,MultiplicarValor,Raciones,Material) VALUES (@Plato,@Ingredientes,@Tanto,@Multiplicar,@TantoValor,@MultiplicarValor,@Raciones,@Material)";
                SqlConnection connection = new SqlConnection();
                connection.ConnectionString = connectionString;
                // If the insert throws, finally closes the connection and the exception leaves the
                // handler. No Table4 rows are written and Receta does not open.
                connection.Open();
                SqlCommand command = new SqlCommand(insertPlato, connection);
                command.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato.Text.Trim()));
                command.Parameters.Add(new SqlParameter("@Ingredientes", this.IngredientesBox));
                command.Parameters.Add(new SqlParameter("@Tanto", this.radioButton1.Checked));
                command.Parameters.Add(new SqlParameter("@Multiplicar", this.radioButton2.Checked));
                command.Parameters.Add(new SqlParameter("@TantoValor", this.TantoporCiento.Value));
                command.Parameters.Add(new SqlParameter("@MultiplicarValor", this.Multiplica.Value));
                command.Parameters.Add(new SqlParameter("@Raciones", this.TotalRacione.Value));
                command.Parameters.Add(new SqlParameter("@Material", this.TipodePlato.Text));
                try { command.ExecuteNonQuery(); }
                finally { connection.Close(); }
                // Reads the row back by its trimmed name to learn the Id the database assigned.
                string selectPlato = "SELECT * FROM Table2 WHERE Plato = @Plato";
                DataTable dataTable = new DataTable();
                // The adapter opens and closes its own connection for the fill.
                SqlDataAdapter adapter = new SqlDataAdapter(selectPlato, connectionString);
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato.Text.Trim()));
                adapter.Fill(dataTable);
                adapter.Fill(dataTable);
                // The Existe check before the insert leaves one row with this name, so Rows[0]
                // holds the new Id; Convert.ToInt16 throws once the Id is past 32767.
                int id = Convert.ToInt16(dataTable.Rows[0]["Id"].ToString());
                string insertIngrediente = "INSERT INTO Table4 (Id,Cantidades,Medidas,Ingrediente) VALUES (@Id,@Cantidades,@Medidas,@Ingrediente)";
                SqlConnection connection2 = new SqlConnection();
                connection2.ConnectionString = connectionString;
                // Opens and closes the connection on every pass, so each ingredient row is its own
                // ExecuteNonQuery.
                for (int i = 0; i < this.listView1.Items.Count; i++)
                {
                    connection2.Open();
                    SqlCommand command2 = new SqlCommand(insertIngrediente, connection2);
                    string textoCantidad = this.listView1.Items[i].SubItems[0].Text.Trim();
                    string medida = this.listView1.Items[i].SubItems[1].Text.Trim();
                    // Quantities are parsed with the current culture, the same one the list cell
                    // was typed in.
                    decimal cantidad = Convert.ToDecimal(textoCantidad);
                    string formato = cantidad.ToString("##.##,##");
                    cantidad = Convert.ToDecimal(formato);
                    string ingrediente = this.listView1.Items[i].SubItems[2].Text.Trim();
                    // Every ingredient row carries the dish's Id, which links Table4 rows to their
                    // Table2 dish.
                    command2.Parameters.Add(new SqlParameter("@Id", id));
                    command2.Parameters.Add(new SqlParameter("@Cantidades", cantidad));
                    command2.Parameters.Add(new SqlParameter("@Medidas", medida));
                    command2.Parameters.Add(new SqlParameter("@Ingrediente", ingrediente));
                    try { command2.ExecuteNonQuery(); }
                    finally { connection2.Close(); }
                }
                // Receta is shown modally, so this form closes only after Receta is dismissed.
                Receta receta = new Receta(id, this.NombrePlato.Text);
                receta.ShowDialog();
                base.Close();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Precios precios = new Precios();
            if (this.Activado == 0)
            {
                precios.Show();
                this.Activado = 1;
            }
            else
            {
                precios.Dispose();
                this.Activado = 0;
            }
        }

        /// <summary>
        /// Rebuilds every result box from the list alone and keeps no running total between calls,
        /// so it can run after any edit. The order is fixed: sum the costs, apply the pricing mode,
        /// split into portions with optional VAT per portion, then add VAT to the dish total.
        /// </summary>
        private void Calcular()
        {
            // With no ingredients nothing is recalculated or cleared; glassButton1_Click blanks
            // the boxes itself so that removing the last row leaves them empty.
            if (this.listView1.Items.Count > 0)
            {
                decimal coste = 0;
                decimal bruto = 0;
                decimal tanto = 0;
                decimal precioTotal = 0;
                decimal precioMultiplicado = 0;
                decimal ganancia = 0;
                decimal brutoPorRacion = 0;
                decimal precioPorRacion = 0;
                string celda = "";
                string celdaSinMoneda = "";
                string celdaComa = "";
                // Sums column 3 of each row. A cell that is not a number once its suffix is cut
                // throws FormatException out of the calling handler.
                for (int i = 0; i < this.listView1.Items.Count; i++)
                {
                    celda = this.listView1.Items[i].SubItems[3].Text;
                    // Each cost cell ends in Moneda (a space and the currency text), which is cut
                    // off before parsing, whatever the length of the currency text.
                    celdaSinMoneda = celda.Remove(celda.Length - this.Moneda.Length);
                    // Turns the dot into a comma because Convert.ToDecimal parses with the current
                    // culture, so this expects a culture whose decimal separator is the comma.
                    celdaComa = celdaSinMoneda.Replace(".", ",");
                    coste = Convert.ToDecimal(celdaComa);
                    bruto += coste;
                }
                // Example with costs 12.50 and 7.50: raw 20.00; 25% gives 25.00 with profit 5.00,
                // while X 3 gives 60.00 with profit 40.00.
                this.PrecioBruto.Text = bruto.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                // The two radio buttons sit together in panel1, so only one of these branches
                // runs.
                if (this.radioButton1.Checked)
                {
                    tanto = (bruto / 100) * this.TantoporCiento.Value;
                    precioTotal = bruto + tanto;
                    this.PrecioScandallo.Text = precioTotal.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                    // In % mode the profit is exactly the added share, tanto.
                    ganancia = precioTotal - bruto;
                    this.Beneficio.Text = ganancia.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                }
                if (this.radioButton2.Checked)
                {
                    // A multiplier below 1 makes the profit negative, and a multiplier of 0 makes
                    // the price 0.
                    precioMultiplicado = bruto * this.Multiplica.Value;
                    this.PrecioScandallo.Text = precioMultiplicado.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                    ganancia = precioMultiplicado - bruto;
                    this.Beneficio.Text = ganancia.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                }
                // Fewer than one portion blanks the per-portion boxes instead of dividing by zero.
                // Example: raw 20.00, profit 40.00 and 4 portions give 5.00 raw, 15.00 price and
                // 10.00 profit per portion; 7% VAT makes the price 16.05.
                if (this.TotalRacione.Value >= 1)
                {
                    brutoPorRacion = bruto / this.TotalRacione.Value;
                    decimal gananciaPorRacion = ganancia / this.TotalRacione.Value;
                    // The portion price is rebuilt as raw share plus profit share, so
                    // margenPorRacion below comes out equal to gananciaPorRacion.
                    precioPorRacion = bruto / this.TotalRacione.Value;
                    precioPorRacion += gananciaPorRacion;
                    decimal margenPorRacion = precioPorRacion - brutoPorRacion;
                    this.RacionBruto.Text = brutoPorRacion.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                    this.PrecioRacion.Text = precioPorRacion.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                    this.GanaRacion.Text = margenPorRacion.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                    if (this.Iva.Checked)
                    {
                        // Reparses the rounded text just written rather than using precioPorRacion, so VAT
                        // is charged on the two-decimal price; Moneda, with its leading space, is taken
                        // off first, and is never empty even when no currency is stored.
                        string racionSinMoneda = this.PrecioRacion.Text.Replace(this.Moneda, "");
                        string racionComa = racionSinMoneda.Replace(".", ",");
                        precioPorRacion = Convert.ToDecimal(racionComa);
                        decimal ivaRacion = (precioPorRacion / 100) * this.CambiaIva.Value;
                        precioPorRacion += ivaRacion;
                        this.PrecioRacion.Text = precioPorRacion.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    this.RacionBruto.Text = "";
                    this.PrecioRacion.Text = "";
                    this.GanaRacion.Text = "";
                }
                // VAT is added to the dish total only after the per-portion figures, so Beneficio
                // and GanaRacion always exclude it.
                if (this.Iva.Checked)
                {
                    // Reads back the two-decimal text the mode branch wrote, so VAT is charged on
                    // the rounded total. For example, 60.00 at 7% becomes 64.20.
                    string totalSinMoneda = this.PrecioScandallo.Text.Replace(this.Moneda, "");
                    string totalComa = totalSinMoneda.Replace(".", ",");
                    precioTotal = Convert.ToDecimal(totalComa);
                    decimal ivaTotal = (precioTotal / 100) * this.CambiaIva.Value;
                    precioTotal += ivaTotal;
                    this.PrecioScandallo.Text = precioTotal.ToString("0.00" + this.Moneda, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Fills the dish-type combo with the trimmed Materiales value of each Table3 row and
        /// selects the first one. An empty table leaves the combo with no items and no text.
        /// </summary>
        private void CargarGenero()
        {
            string connectionString = Properties.Settings.Default.escandalloConnectionString;
            string selectCommand = "SELECT * FROM Table3 ";
            DataTable dataTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommand, connectionString);
            adapter.Fill(dataTable);
            int count = dataTable.Rows.Count;
            if (count != 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    string grupo = dataTable.Rows[i]["Materiales"].ToString();
                    grupo = grupo.Trim();
                    this.TipodePlato.Items.Add(grupo);
                }
                // Rows[0] exists here because the table has at least one row.
                string primero = dataTable.Rows[0]["Materiales"].ToString();
                primero = primero.Trim();
                this.TipodePlato.Text = primero;
            }
        }

        /// <summary>
        /// Click fires after the box has toggled, so Checked already holds the new state. The
        /// boolean is stored as text, which Convert.ToBoolean reads back in LeerVentana.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            if (!this.checkBox1.Checked)
            {
                SoundPlayer player = new SoundPlayer(Properties.Resources.Keys);
                player.Play();
                RegistryKey ventanas = Microsoft.Win32.Registry.CurrentUser;
                ventanas = ventanas.CreateSubKey(@"Software\DalvaRix\Escandallo\Ventanas");
                ventanas.SetValue("Deslizar", false);
                ventanas.Close();
                // The panel scrolls only while AutoScroll is on, and the value just stored lets
                // LeerVentana restore the same state next time.
                this.panel1.AutoScroll = false;
            }
            else if (this.checkBox1.Checked)
            {
                SoundPlayer player = new SoundPlayer(Properties.Resources.Ouch);
                player.Play();
                RegistryKey ventanas = Microsoft.Win32.Registry.CurrentUser;
                ventanas = ventanas.CreateSubKey(@"Software\DalvaRix\Escandallo\Ventanas");
                ventanas.SetValue("Deslizar", true);
                ventanas.Close();
                this.panel1.AutoScroll = true;
            }
        }

        /// <summary>
        /// Validation comes first; nothing is written while the name or the ingredient text is
        /// empty, or while a dish with this name already exists.
        /// </summary>
        private void Guardar_Click(object sender, EventArgs e)
        {
            // Each failed check only shows a message, and the form stays open with its data.
            if (this.NombrePlato.Text == "")
            {
                MessageBox.Show("No pueden quedar campos vacios...\nTienes que dar un nombre al plato.");
            }
            else if (this.IngredientesBox == "")
            {
                MessageBox.Show("No inserto ingredientes en la elaboración del nuevo plato", "Error por que faltan datos...", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            else if (!this.Existe(this.NombrePlato.Text))
            {
                string connectionString = Properties.Settings.Default.escandalloConnectionString;
                string insertPlato = "INSERT INTO Table2 (Plato,Ingredientes,Tanto,Multiplicar,TantoValor,MultiplicarValor,Raciones,Material) VALUES (@Plato,@Ingredientes,@Tanto,@Multiplicar,@TantoValor,@MultiplicarValor,@Raciones,@Material)";
                SqlConnection connection = new SqlConnection();
                connection.ConnectionString = connectionString;
                connection.Open();
                SqlCommand command = new SqlCommand(insertPlato, connection);
                command.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato.Text.Trim()));
                command.Parameters.Add(new SqlParameter("@Ingredientes", this.IngredientesBox));
                command.Parameters.Add(new SqlParameter("@Tanto", this.radioButton1.Checked));
                command.Parameters.Add(new SqlParameter("@Multiplicar", this.radioButton2.Checked));
                command.Parameters.Add(new SqlParameter("@TantoValor", this.TantoporCiento.Value));
                command.Parameters.Add(new SqlParameter("@MultiplicarValor", this.Multiplica.Value));
                command.Parameters.Add(new SqlParameter("@Raciones", this.TotalRacione.Value));
                command.Parameters.Add(new SqlParameter("@Material", this.TipodePlato.Text));
                try { command.ExecuteNonQuery(); }
                finally { connection.Close(); }
                string selectPlato = "SELECT * FROM Table2 WHERE Plato = @Plato";
                DataTable dataTable = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(selectPlato, connectionString);
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato.Text.Trim()));
                adapter.Fill(dataTable);
                adapter.Fill(dataTable);
                // The Existe check before the insert leaves one row with this name, so Rows[0]
                // holds the new Id; Convert.ToInt16 throws once the Id is past 32767.
                int id = Convert.ToInt16(dataTable.Rows[0]["Id"].ToString());
                string insertIngrediente = "INSERT INTO Table4 (Id,Cantidades,Medidas,Ingrediente) VALUES (@Id,@Cantidades,@Medidas,@Ingrediente)";
                // connection2 is reused across the loop. If one ingredient insert fails, the dish
                // row and the ingredient rows already inserted stay in the database, because no
                // transaction groups them.
                SqlConnection connection2 = new SqlConnection();
                connection2.ConnectionString = connectionString;
                for (int i = 0; i < this.listView1.Items.Count; i++)
                {
                    connection2.Open();
                    SqlCommand command2 = new SqlCommand(insertIngrediente, connection2);
                    string textoCantidad = this.listView1.Items[i].SubItems[0].Text.Trim();
                    string medida = this.listView1.Items[i].SubItems[1].Text.Trim();
                    // Quantities are parsed with the current culture, the same one the list cell
                    // was typed in.
                    decimal cantidad = Convert.ToDecimal(textoCantidad);
                    string formato = cantidad.ToString("##.##,##");
                    cantidad = Convert.ToDecimal(formato);
                    string ingrediente = this.listView1.Items[i].SubItems[2].Text.Trim();
                    command2.Parameters.Add(new SqlParameter("@Id", id));
                    command2.Parameters.Add(new SqlParameter("@Cantidades", cantidad));
                    command2.Parameters.Add(new SqlParameter("@Medidas", medida));
                    command2.Parameters.Add(new SqlParameter("@Ingrediente", ingrediente));
                    try { command2.ExecuteNonQuery(); }
                    finally { connection2.Close(); }
                }
                // Plato_FormClosed calls this again on Close; writing the same values twice has no
                // further effect.
                this.GuardaVentana();
                base.Close();
            }
        }

        /// <summary>
        /// Every way of closing reaches this through Plato_FormClosed, so size and VAT settings
        /// persist even on a close without saving.
        /// </summary>
        private void GuardaVentana()
        {
            RegistryKey ventanas = Microsoft.Win32.Registry.CurrentUser;
            ventanas = ventanas.CreateSubKey(@"Software\DalvaRix\Escandallo\Ventanas");
            // Width and Height are written as integers, while the decimal rate and the bool are
            // written as their text forms.
            ventanas.SetValue("Plato_CurrSizeX", this.Width);
            ventanas.SetValue("Plato_CurrSizeY", this.Height);
            ventanas.SetValue("IVA", this.CambiaIva.Value);
            ventanas.SetValue("AplicarIva", this.Iva.Checked);
            ventanas.Close();
        }

        /// <summary>
        /// Removes the first selected row from both the list and IngredientesBox. It then clears
        /// all result boxes and recalculates; with no selection it only warns, but still clears and
        /// recalculates.
        /// </summary>
        private void glassButton1_Click(object sender, EventArgs e)
        {
            SoundPlayer player = new SoundPlayer(Properties.Resources.recycle);
            ListView.SelectedListViewItemCollection selectedItems = this.listView1.SelectedItems;
            if (selectedItems.Count != 0)
            {
                for (int i = 0; i <= this.listView1.Items.Count; i++)
                {
                    if (this.listView1.Items[i].Selected)
                    {
                        player.Play();
                        string linea = this.listView1.Items[i].SubItems[0].Text + "*" + this.listView1.Items[i].SubItems[1].Text + "*" + this.listView1.Items[i].SubItems[2].Text + "\n";
                        // The search runs on a copy with a leading "\n", so only a whole line
                        // matches, and the found index already points at that line's start in the
                        // real text. With "2*kg*A\n1*l*B\n" and line "1*l*B\n", IndexOf gives 7,
                        // and 6 characters are cut from index 7.
                        this.IngredientesBox = this.IngredientesBox.Remove(("\n" + this.IngredientesBox).IndexOf("\n" + linea), linea.Length);
                        // The row is removed after the text cut, because the text to cut is built
                        // from this row's cells.
                        this.listView1.Items.RemoveAt(i);
                        this.listView1.Update();
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Seleccione un producto antes...");
            }
            // When rows remain, Calcular refills these boxes right away, so they stay blank only
            // when the list is empty.
            this.PrecioBruto.Text = "";
            this.PrecioScandallo.Text = "";
            this.Beneficio.Text = "";
            this.RacionBruto.Text = "";
            this.PrecioRacion.Text = "";
            this.GanaRacion.Text = "";
            this.Calcular();
        }

        private void Iva_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Iva_CheckedChanged_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recalculates on either state. Click is used rather than CheckedChanged so that loading
        /// the setting in LeerVentana does not trigger it.
        /// </summary>
        private void Iva_Click(object sender, EventArgs e)
        {
            if (!this.Iva.Checked)
            {
                this.Calcular();
            }
            else if (this.Iva.Checked)
            {
                this.Calcular();
            }
        }

        /// <summary>
        /// Restores the size, scrolling and VAT settings that GuardaVentana saved, and falls back
        /// to defaults for any missing value.
        /// </summary>
        private void LeerVentana()
        {
            RegistryKey ventanas = Microsoft.Win32.Registry.CurrentUser;
            ventanas = ventanas.CreateSubKey(@"Software\DalvaRix\Escandallo\Ventanas");
            // A missing value reads as 0; the form's MinimumSize then keeps the window at least
            // 650 by 500.
            this.Width = Math.Min(Math.Max(Convert.ToInt16(ventanas.GetValue("Plato_CurrSizeX")), MinimumSize.Width), MaximumSize.Width);
            // Same clamp as the width. A stored height of 700 is kept, while 1000 becomes 950, the
            // form's MaximumSize height.
            this.Height = Math.Min(Math.Max(Convert.ToInt16(ventanas.GetValue("Plato_CurrSizeY")), MinimumSize.Height), MaximumSize.Height);
            // Convert.ToBoolean reads a missing value as false and reads the stored "True" or
            // "False" text as its value.
            this.panel1.AutoScroll = Convert.ToBoolean(ventanas.GetValue("Deslizar"));
            this.checkBox1.Checked = Convert.ToBoolean(ventanas.GetValue("Deslizar"));
            // A missing IVA value reads as 0. The value was stored as text and is parsed back as a
            // whole number.
            this.CambiaIva.Value = Convert.ToInt16(ventanas.GetValue("IVA"));
            // Setting Checked in code does not raise Click, so Calcular does not run here.
            this.Iva.Checked = Convert.ToBoolean(ventanas.GetValue("AplicarIva"));
            ventanas.Close();
        }

        /// <summary>
        /// Runs on each change of the spinner, so the result boxes follow the multiplier as it
        /// moves.
        /// </summary>
        private void Multiplica_ValueChanged(object sender, EventArgs e)
        {
            this.Calcular();
        }

        /// <summary>
        /// Keeps the checkbox caption in step with the rate, for example "Aplicar 10% de IVA".
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            this.Iva.Text = "Aplicar " + this.CambiaIva.Value.ToString() + "% de IVA";
            this.Calcular();
        }

        /// <summary>
        /// Runs on every close, including after the GuardaVentana calls in Guardar_Click and
        /// Volcer_Click.
        /// </summary>
        private void Plato_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.GuardaVentana();
        }

        private void Plato_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The handler does not check which button changed, so it also runs when this button is
        /// unchecked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.TantoporCiento.Enabled = true;
            this.Multiplica.Enabled = false;
            this.Calcular();
        }

        /// <summary>
        /// The handler does not check which button changed, so it also runs when this button is
        /// unchecked.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.TantoporCiento.Enabled = false;
            this.Multiplica.Enabled = true;
            this.Calcular();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads all of Table2 and matches the name exactly through BindingSource.Find; the warning
        /// is shown here, so callers only branch on the result.
        /// </summary>
        private bool Existe(string nombre)
        {
            string connectionString = Properties.Settings.Default.escandalloConnectionString;
            string selectCommand = "SELECT * FROM Table2";
            DataTable dataTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommand, connectionString);
            // Fetches every dish on each call, so the check reads all of Table2 each time.
            adapter.Fill(dataTable);
            BindingSource source = new BindingSource();
            source.DataSource = dataTable;
            // Find returns the index of the first row whose Plato equals nombre, or -1 when no row
            // does.
            if (source.Find("Plato", nombre) != -1)
            {
                MessageBox.Show("Existe un Plato Identico en la Base de Datos...");
                return true;
            }
            return false;
        }

        private void TantoporCiento_ValueChanged(object sender, EventArgs e)
        {
            // Each percentage change reruns Calcular, even while X mode leaves the value unused.
            this.Calcular();
        }

        private void TotalRacione_ValueChanged(object sender, EventArgs e)
        {
            // Moving from 0 to 1 portion is the step that first fills the per-portion boxes.
            this.Calcular();
        }

        /// <summary>
        /// Calls GuardaVentana before Close, and Plato_FormClosed then writes the same values once
        /// more.
        /// </summary>
        private void Volcer_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only after an ingredient was added or a name was typed;
            // otherwise the form closes at once.
            if ((this.Modificado == 1) || (this.NombrePlato.Text != ""))
            {
                DialogResult result = MessageBox.Show("Hay Datos introducidos nuevos..\nQuiere salir sin Guardar ?...", "Alerta, Hay datos insertados", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                // Choosing No, which is the default button, leaves the form open with its data.
                if (result == DialogResult.Yes)
                {
                    this.GuardaVentana();
                    base.Close();
                }
            }
            else
            {
                this.GuardaVentana();
                base.Close();
            }
        }
    }
}
