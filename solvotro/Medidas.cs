/*
 * Prices a quantity of one product in a unit the user picks, starting from the unit and price
 * stored for that product. The constructor reads a currency suffix from the current user's
 * registry and keeps the product name. Load looks that name up in Table1, shows the product, its
 * unit and its price in the list, keeps the unit in Medida and the price in Precio, and preselects
 * that unit in the combo. Calcular, or Enter in the quantity box, compares the combo's unit with
 * Medida, scales Precio by a fixed factor for that pair, multiplies by the quantity and writes the
 * cost into the read-only box; Enter also closes the form once a cost is computed. Validar and
 * Cancelar close the form, and the caller then reads the result through the T properties, three of
 * whose getters read the controls directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using solvotro;

using System.Data.SqlClient;
using System.Globalization;

namespace solvotro
{
    public partial class Medidas : Form
    {
        /// <summary>
        /// Set by Load to the trimmed product name from the matched row; stays null when no row
        /// matches.
        /// </summary>
        public string Producto;
        /// <summary>
        /// Unit that Precio refers to, read from the row's Medidas column and trimmed. Because it
        /// starts as an empty string, both calculation methods can trim and compare it without a
        /// null check even when Load found no row.
        /// </summary>
        public string Medida = "";
        /// <summary>
        /// Price per stored unit, kept as the row's text. Both calculation methods read it with
        /// Convert.ToDecimal, which parses in the current culture, so the text must use that
        /// culture's decimal separator.
        /// </summary>
        public string Precio;
        /// <summary>
        /// Product name sent as the query parameter in Load. The constructor sets it and so does
        /// the TProducto setter, so a new name changes which row is fetched only if it is set
        /// before the form first loads.
        /// </summary>
        private string ProductoFinal;
        /// <summary>
        /// These three fields are written by the setters of TMedida, TPrecio and TCantidades; the
        /// matching getters return control text rather than these fields.
        /// </summary>
        private string MedidaFinal;
        private string PrecioFinal;
        private string CantidadesFinal;
        /// <summary>
        /// Currency suffix with a leading space, appended to every numeric format string, so a
        /// formatted cost ends with a space and the stored symbol. It becomes part of a custom
        /// numeric format, so characters such as 0, # or % in it are read as format specifiers, not
        /// as literal text.
        /// </summary>
        private String Moneda = "";
        /// <summary>
        /// Registry value exactly as read, before the space is added.
        /// </summary>
        private String Moneda2 = "";
        /// <summary>
        /// Only the registry read and the name happen here; the database is queried later in Load,
        /// when the form is first shown.
        /// </summary>
        public Medidas(string Producto)
        {
            Microsoft.Win32.RegistryKey Regedit;
            //Colocamos el valor del registry en la clave key
            Regedit = Microsoft.Win32.Registry.CurrentUser;
            // CreateSubKey opens the key with write access and creates it when it is missing, so
            // on a first run GetValue reads from an empty key instead of failing on a null key.
            Regedit = Regedit.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
            // A missing Moneda value comes back as null, which Convert.ToString turns into an
            // empty string; Moneda is then a single space and costs print as, for example, "3.10
            // ".
            Moneda2 = Convert.ToString(Regedit.GetValue("Moneda"));
            Regedit.Close();
            Moneda = " " + Moneda2;
            ProductoFinal = Producto;
            InitializeComponent();
        }
        /// <summary>
        /// Runs when the form is first shown, so ProductoFinal must already hold the name by then,
        /// either from the constructor or from TProducto.
        /// </summary>
        private void Medidas_Load(object sender, EventArgs e)
        {
            // Clearing first keeps the list to a single row if this handler runs again.
            listView1.Items.Clear();
            string CadenaConexion = Properties.Settings.Default.escandalloConnectionString;
            // The name is passed as a parameter, not pasted into the SQL text. Only the Producto,
            // Medidas and Precio columns of the result are read below.
            string Consulta = "SELECT * FROM Table1 WHERE Producto = @Producto";
            SqlDataAdapter dataadapter;
            DataTable dt = new DataTable();
            // The adapter opens and closes the connection itself around Fill. Errors from the
            // connection or the query are not caught here and propagate out of the Load handler.
            dataadapter = new SqlDataAdapter(Consulta, CadenaConexion);
            // A null name is sent as an empty string, which matches only rows whose Producto is
            // blank.
            dataadapter.SelectCommand.Parameters.AddWithValue("@Producto", ProductoFinal ?? "");
            dataadapter.Fill(dt);
            int numrows;

            numrows = dt.Rows.Count;
            // Only the first matching row is used when several share the name. With no match,
            // Medida stays empty, so no pair of units matches and the calculation handlers say
            // that the units are not compatible.
            if (numrows > 0)
            {
                Producto = dt.Rows[0]["Producto"].ToString();
                // Trimmed so padding stored with the name does not show in the list.
                Producto = Producto.Trim();
                // Left untrimmed for the list cell; it is trimmed further down, after the row is
                // built.
                Medida = dt.Rows[0]["Medidas"].ToString();
                Precio = dt.Rows[0]["Precio"].ToString();
                decimal precio2 = Convert.ToDecimal(Precio);
                // InvariantCulture gives a dot decimal separator whatever the user's culture. For
                // example, a price of 12.4 with an empty registry value shows as "12.40 ".
                string precio3 = precio2.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);

                ListViewItem itm;
                string[] arr = new string[3];
                arr[0] = Producto;
                arr[1] = Medida;
                arr[2] = precio3;
                // An image index of -1 shows no image, an empty foreground colour keeps the list's
                // default, the background is white and a null font keeps the list's font.
                itm = new ListViewItem(arr, -1, Color.Empty, Color.White, null);
                listView1.Items.AddRange(new ListViewItem[] { itm });
                // Preselecting the stored unit makes the same-unit pair the default, for example
                // Kilo/s with Kilo/s, which prices at Precio times the quantity. The combo's text
                // is set freely, so a stored unit that is not among its items, such as
                // Centigramo/s, still shows.
                MedidaCombo.Text = Medida.Trim();
                Medida = Medida.Trim();
            }
        }
        /// <summary>
        /// Blanks all four T properties and closes. TProducto's setter clears ProductoFinal, which
        /// its getter returns; the other three setters write private fields, while their getters
        /// keep reading the combo, the cost box and the quantity box.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            TMedida = "";
            TCantidades = "";
            TPrecio = "";
            TProducto = "";
            Close();
        }
        /// <summary>
        /// Computes the cost for the chosen unit pair and shows it without closing. Each branch
        /// tests one exact, case-sensitive pair of combo text and Medida, and no two branches test
        /// the same pair, so their order does not matter. A factor turns the price per stored unit
        /// into a price per combo unit, which is then multiplied by the quantity.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //Eliminamos los espacios en blanco a la izquierda y derecha
            MedidaCombo.Text = MedidaCombo.Text.Trim();
            Medida = Medida.Trim();

            // An empty quantity, or one that is no number such as a lone comma, returns without
            // clearing a previous result, so PrecioEscandallo may still show an earlier cost.
            if (!decimal.TryParse(Cantidades.Text, out _))
                return;
            else
                //Kilos a Gramos
                if (MedidaCombo.Text == "Gramo/s" && Medida == "Kilo/s")
                {
                    // Validar is enabled only once a pair matches; an incompatible pair clears the
                    // cost and disables it again.
                    button1.Enabled = true;
                    // decimal.TryParse above accepted this text under the same current-culture
                    // number rules that Convert.ToDecimal uses, so this conversion does not throw.
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    // Precio is null when Load found no row, but no branch is reached in that case
                    // because Medida is then empty.
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // A price per kilo over 1000 is a price per gram: 12.40 per kilo and 250 grams
                    // gives 12.40 / 1000 * 250 = 3.10.
                    Calculo = Precio2 / 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Docenas
                else if (MedidaCombo.Text == "Unidad" && Medida == "Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // A dozen price over 12 is a unit price: 6.00 per dozen and 3 units gives 6.00
                    // / 12 * 3 = 1.50.
                    Calculo = Precio2 / 12 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Media Docena
                else if (MedidaCombo.Text == "Unidad" && Medida == "1/2 Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // Half a dozen is 6 units: 3.00 per half dozen and 4 units gives 3.00 / 6 * 4
                    // = 2.00.
                    Calculo = Precio2 / 6 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Docenas
                else if (MedidaCombo.Text == "Docena/s" && Medida == "Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // For same-unit pairs no factor applies, so the cost is the quantity times
                    // Precio.
                    Calculo = Cantida * Precio2;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Media Docena
                else if (MedidaCombo.Text == "1/2 Docena/s" && Medida == "1/2 Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Cantida * Precio2;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Gramos a Gramos
                else if (MedidaCombo.Text == "Gramo/s" && Medida == "Gramo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Centigramos a Kilos
                else if (MedidaCombo.Text == "Centigramo/s" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // One kilo is 100000 centigrams, and six decimals keep very small results
                    // visible: 20 per kilo and 50 centigrams gives 20 / 100000 * 50 = 0.01, shown
                    // as 0.010000. Centigramo/s is not among the combo's items, so this branch
                    // runs only when that unit is typed into the combo.
                    Calculo = Precio2 / 100000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.000000" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Kilos a Centigramos
                else if (MedidaCombo.Text == "Kilo/s" && Medida == "Centigramo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // The reverse factor: a price per centigram times 100000 is a price per kilo,
                    // so 0.0002 per centigram and 2 kilos gives 40.000000.
                    Calculo = Precio2 * 100000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.000000" + Moneda, CultureInfo.InvariantCulture);
                }
                //Kilos a Gramos
                else if (MedidaCombo.Text == "Kilo/s" && Medida == "Gramo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // A price per gram times 1000 is a price per kilo: 0.02 per gram and 2 kilos
                    // gives 40.00.
                    Calculo = Precio2 * 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Kilos a Kilos
                else if (MedidaCombo.Text == "Kilo/s" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Unidad a unidad
                else if (MedidaCombo.Text == "Unidad" && Medida == "Unidad")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Unidad a KIlo
                else if (MedidaCombo.Text == "Unidad" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // No conversion is made between a count and a weight; the price per kilo is
                    // multiplied by the number of units as if each unit were one kilo.
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Pieza a Kilo
                else if (MedidaCombo.Text == "Pieza" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // Same direct product as Unidad with Kilo/s, here counting pieces.
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Pieza a Pieza
                else if (MedidaCombo.Text == "Pieza" && Medida == "Pieza")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Mililitro a Litro
                else if (MedidaCombo.Text == "Mililitro/s" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // A price per litre over 1000 is a price per millilitre: 1.50 per litre and
                    // 500 millilitres gives 0.75.
                    Calculo = Precio2 / 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Litro a Mililitro
                else if (MedidaCombo.Text == "Litro/s" && Medida == "Mililitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Litro a Litro
                else if (MedidaCombo.Text == "Litro/s" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Unidad a Litro
                else if (MedidaCombo.Text == "Unidad" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // As with Unidad and Kilo/s, the price per litre is multiplied by the count
                    // without conversion.
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Centilitro a Litro
                else if (MedidaCombo.Text == "Centilitro/s" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // One litre is 100 centilitres: 2.00 per litre and 33 centilitres gives 2.00 /
                    // 100 * 33 = 0.66.
                    Calculo = Precio2 / 100 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Litro a Centilitro
                else if (MedidaCombo.Text == "Litro/s" && Medida == "Centilitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * 100 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Mililitro a Centilitro
                else if (MedidaCombo.Text == "Mililitro/s" && Medida == "Centilitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // One centilitre is 10 millilitres, so the price per centilitre is divided by
                    // 10 before multiplying.
                    Calculo = Precio2 / 10 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Centilitro a Mililitro
                else if (MedidaCombo.Text == "Centilitro/s" && Medida == "Mililitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * 10 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Centilitro a Centilitro
                else if (MedidaCombo.Text == "Centilitro/s" && Medida == "Centilitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Mililitro a Mililitro
                else if (MedidaCombo.Text == "Mililitro/s" && Medida == "Mililitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Also reached when the combo text differs from a listed pair only by letter
                    // case or spelling, since every comparison is exact.
                    button1.Enabled = false;
                    PrecioEscandallo.Text = "";
                    MessageBox.Show("Las medidas no son compatibles.Uselas correctamente");
                }

        }
        /// <summary>
        /// Closes without setting DialogResult, so the caller has to read the T properties to get
        /// the result.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //Envio los datos seleccionados al formulario interno
            Close();
        }
        /// <summary>
        /// Get and set both use ProductoFinal, the name Load looks up; once Load has run, setting
        /// it changes only what the getter returns.
        /// </summary>
        public string TProducto
        {
            set
            {
                ProductoFinal = value;
            }
            get
            {
                return ProductoFinal;
            }
        }
        /// <summary>
        /// The getter returns the combo's current text, which is trimmed only if a calculation has
        /// run; a value given to the setter goes to MedidaFinal.
        /// </summary>
        public string TMedida
        {
            set
            {
                MedidaFinal = value;
            }
            get
            {
                return MedidaCombo.Text;
            }
        }
        /// <summary>
        /// Returns the formatted cost text, with invariant-culture digits and the Moneda suffix, or
        /// an empty string after an incompatible pair; it is not a bare number.
        /// </summary>
        public string TPrecio
        {
            set
            {
                PrecioFinal = value;
            }
            get
            {
                return PrecioEscandallo.Text;
            }
        }
        /// <summary>
        /// Returns the quantity text as typed, which is a parsed number only if a calculation
        /// succeeded with it.
        /// </summary>
        public string TCantidades
        {
            set
            {
                CantidadesFinal = value;
            }
            get
            {
                return Cantidades.Text;
            }
        }

        /// <summary>
        /// Only Enter is intercepted. Marking it handled stops the TextBox's default
        /// processing of the key before validating.
        /// </summary>
        private void Cantidades_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character KeyPress reports for the Enter key.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                // ValidarKey may close the form, so nothing else runs after it here.
                ValidarKey();
            }
        }
        /// <summary>
        /// Same conversion table as button2_Click, so that Enter prices every pair that Calcular
        /// prices; keep both tables in step when adding a unit.
        /// </summary>
        void ValidarKey()
        {
            //Eliminamos los espacios en blanco a la izquierda y derecha
            MedidaCombo.Text = MedidaCombo.Text.Trim();
            // Kept for parity with Calcular, although Load already trimmed Medida.
            Medida = Medida.Trim();

            // An empty or non-numeric quantity returns before the Close at the end, so the dialog
            // stays open.
            if (!decimal.TryParse(Cantidades.Text, out _))
                return;
            else
                //Kilos a Gramos
                if (MedidaCombo.Text == "Gramo/s" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    // As in Calcular, TryParse has already accepted this text under the same
                    // current-culture rules, so the conversion does not throw.
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 / 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Docenas
                else if (MedidaCombo.Text == "Unidad" && Medida == "Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // The result is written to the cost box and the form closes right after, so
                    // the caller gets it through TPrecio.
                    Calculo = Precio2 / 12 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Media Docena
                else if (MedidaCombo.Text == "Unidad" && Medida == "1/2 Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 / 6 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Gramos a Gramos
                else if (MedidaCombo.Text == "Gramo/s" && Medida == "Gramo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Centigramos a Kilos
                else if (MedidaCombo.Text == "Centigramo/s" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // Six decimals, as in Calcular, for the very small centigram amounts.
                    Calculo = Precio2 / 100000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.000000" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Docenas
                else if (MedidaCombo.Text == "Docena/s" && Medida == "Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Cantida * Precio2;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Media Docena
                else if (MedidaCombo.Text == "1/2 Docena/s" && Medida == "1/2 Docena/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Cantida * Precio2;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                    //Kilos a Centigramos
                else if (MedidaCombo.Text == "Kilo/s" && Medida == "Centigramo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // A price per centigram times 100000 is the price per kilo: 0.0002 per
                    // centigram gives 20 per kilo, times the quantity.
                    Calculo = Precio2 * 100000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.000000" + Moneda, CultureInfo.InvariantCulture);
                }
                //Kilos a Gramos
                else if (MedidaCombo.Text == "Kilo/s" && Medida == "Gramo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Kilos a Kilos
                else if (MedidaCombo.Text == "Kilo/s" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Unidad a unidad
                else if (MedidaCombo.Text == "Unidad" && Medida == "Unidad")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Unidad a KIlo
                else if (MedidaCombo.Text == "Unidad" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Pieza a Kilo
                else if (MedidaCombo.Text == "Pieza" && Medida == "Kilo/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Pieza a Pieza
                else if (MedidaCombo.Text == "Pieza" && Medida == "Pieza")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Mililitro a Litro
                else if (MedidaCombo.Text == "Mililitro/s" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // The same 1000 factor as the Calcular branch for millilitres against litres.
                    Calculo = Precio2 / 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Litro a Mililitro
                else if (MedidaCombo.Text == "Litro/s" && Medida == "Mililitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * 1000 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Litro a Litro
                else if (MedidaCombo.Text == "Litro/s" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Unidad a Litro
                else if (MedidaCombo.Text == "Unidad" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Centilitro a Litro
                else if (MedidaCombo.Text == "Centilitro/s" && Medida == "Litro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 / 100 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Litro a Centilitro
                else if (MedidaCombo.Text == "Litro/s" && Medida == "Centilitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    // A price per centilitre times 100 is the price per litre: 0.02 per centilitre
                    // and 3 litres gives 6.00.
                    Calculo = Precio2 * 100 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Mililitro a Centilitro
                else if (MedidaCombo.Text == "Mililitro/s" && Medida == "Centilitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 / 10 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Centilitro a Mililitro
                else if (MedidaCombo.Text == "Centilitro/s" && Medida == "Mililitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * 10 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Centilitro a Centilitro
                else if (MedidaCombo.Text == "Centilitro/s" && Medida == "Centilitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                //Mililitro a Mililitro
                else if (MedidaCombo.Text == "Mililitro/s" && Medida == "Mililitro/s")
                {
                    button1.Enabled = true;
                    decimal Cantida = Convert.ToDecimal(Cantidades.Text);
                    decimal Calculo;
                    decimal Precio2 = Convert.ToDecimal(Precio);
                    Calculo = Precio2 * Cantida;
                    PrecioEscandallo.Text = Calculo.ToString("0.00" + Moneda, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Validar is disabled here as well, so after the message the user has to
                    // choose another unit and calculate again, or cancel.
                    button1.Enabled = false;
                    PrecioEscandallo.Text = "";
                    MessageBox.Show("Las medidas no son compatibles.Uselas correctamente");
                    return;
                }
            // Runs only after a computed cost, so Enter closes the dialog with it. An empty or
            // non-numeric quantity and incompatible units return earlier and leave the form open.
            Close();
        }
    }
}
