/*
 * Shows a recipe report for one dish in a ReportViewer, filling it from the escandallo database.
 * The constructor stores the trimmed dish name, and Reporte2_Load uses it to find the dish's
 * Table2 row and Id. It then reads the Table5 row for that Id to get the preparation text and
 * season flags, and turns RTF preparation text into plain text. Finally it refills the typed
 * escandalloDataSet1 tables bound to the report and passes the texts to FeedReader, whose
 * ChannelInfo2 feeds a third report data source. The other methods repeat the same lookup and
 * write plain-text copies back, either into Table7 under Id 0 or into Table5 in place of the
 * dish's row; each opens its own adapters and connections from the connection-string setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Reporting.WinForms;






namespace solvotro
{
	/// <summary>
	/// Prints a recipe.
	/// </summary>
	public class Reporte2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns every binding source created with it, so disposing it in Dispose releases them all
		/// together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		/// <summary>
		/// Exposes the Table5 table of escandalloDataSet1 to the report data source
		/// escandalloDataSet1_Table5; its rows come from Table5TableAdapter.Fill in the load
		/// methods.
		/// </summary>
		private System.Windows.Forms.BindingSource Table5BindingSource;
		/// <summary>
		/// Typed dataset shared by the binding sources and table adapters; the report reads its
		/// Table2 and Table5 tables through the binding sources, so refilling them here changes
		/// what the report shows.
		/// </summary>
		private escandalloDataSet1 escandalloDataSet1;
		private System.Windows.Forms.BindingSource Table1BindingSource;
		private solvotro.escandalloDataSet1TableAdapters.Table5TableAdapter Table5TableAdapter;
		private solvotro.escandalloDataSet1TableAdapters.Table1TableAdapter Table1TableAdapter;
		/// <summary>
		/// Exposes the Table2 table of escandalloDataSet1 to the report data source
		/// escandalloDataSet1_Table2.
		/// </summary>
		private System.Windows.Forms.BindingSource Table2BindingSource;
		private solvotro.escandalloDataSet1TableAdapters.Table2TableAdapter Table2TableAdapter;
		private escandalloDataSet escandalloDataSet;
		private System.Windows.Forms.BindingSource Table7BindingSource;
		private solvotro.escandalloDataSet1TableAdapters.Table7TableAdapter Table7TableAdapter;
		private System.Windows.Forms.BindingSource class1BindingSource;
		private System.Windows.Forms.BindingSource class1BindingSource1;
		private System.Windows.Forms.BindingSource ChannelInfoBindingSource;
		/// <summary>
		/// Starts bound to the ChannelInfo2 type and is pointed at FeedReader's ChannelInfo2 object
		/// in Reporte2_Load, feeding the solvotro_ChannelInfo2 report data source.
		/// </summary>
		private System.Windows.Forms.BindingSource ChannelInfo2BindingSource;

		/// <summary>
		/// Key for every Plato lookup in Table2 and for Table2TableAdapter.Fill; it is set once in
		/// the constructor.
		/// </summary>
		private string NombrePlato = "";

		public Reporte2(string plato)
		{
			// The name is trimmed so it matches the Plato column exactly. A null plato throws
			// NullReferenceException here.
			NombrePlato = plato.Trim();
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The reportViewer1 control is not in components; it is released with the form's
			// Controls by base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The ReportDataSource names must match the dataset names declared in
		/// solvotro.Report2.rdlc. These are "solvotro_ChannelInfo2", "escandalloDataSet1_Table5"
		/// and "escandalloDataSet1_Table2"; a renamed one leaves that report region without data.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reporte2));
			this.Table5BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.escandalloDataSet1 = new escandalloDataSet1();
			this.Table1BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.Table2BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.Table7BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.ChannelInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			this.escandalloDataSet = new escandalloDataSet();
			this.Table5TableAdapter = new solvotro.escandalloDataSet1TableAdapters.Table5TableAdapter();
			this.Table1TableAdapter = new solvotro.escandalloDataSet1TableAdapters.Table1TableAdapter();
			this.Table2TableAdapter = new solvotro.escandalloDataSet1TableAdapters.Table2TableAdapter();
			this.Table7TableAdapter = new solvotro.escandalloDataSet1TableAdapters.Table7TableAdapter();
			this.ChannelInfo2BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.class1BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.class1BindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.Table5BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.escandalloDataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Table1BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Table2BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Table7BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChannelInfoBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.escandalloDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChannelInfo2BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.class1BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.class1BindingSource1)).BeginInit();
			this.SuspendLayout();
			// 
			// Table5BindingSource
			// 
			this.Table5BindingSource.DataMember = "Table5";
			this.Table5BindingSource.DataSource = this.escandalloDataSet1;
			// 
			// escandalloDataSet1
			// 
			this.escandalloDataSet1.DataSetName = "escandalloDataSet1";
			this.escandalloDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// Table1BindingSource
			// 
			this.Table1BindingSource.DataMember = "Table1";
			this.Table1BindingSource.DataSource = this.escandalloDataSet1;
			// 
			// Table2BindingSource
			// 
			this.Table2BindingSource.DataMember = "Table2";
			this.Table2BindingSource.DataSource = this.escandalloDataSet1;
			// 
			// Table7BindingSource
			// 
			this.Table7BindingSource.DataMember = "Table7";
			this.Table7BindingSource.DataSource = this.escandalloDataSet1;
			// 
			// ChannelInfoBindingSource
			// 
			this.ChannelInfoBindingSource.DataMember = "ChannelInfo";
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			reportDataSource1.Name = "solvotro_ChannelInfo2";
			reportDataSource1.Value = this.ChannelInfo2BindingSource;
			reportDataSource2.Name = "escandalloDataSet1_Table5";
			reportDataSource2.Value = this.Table5BindingSource;
			reportDataSource3.Name = "escandalloDataSet1_Table2";
			reportDataSource3.Value = this.Table2BindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
			this.reportViewer1.LocalReport.EnableHyperlinks = true;
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "solvotro.Report2.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(726, 541);
			this.reportViewer1.TabIndex = 0;
			this.reportViewer1.Load += new System.EventHandler(this.Reporte2_Load);
			// 
			// escandalloDataSet
			// 
			this.escandalloDataSet.DataSetName = "escandalloDataSet";
			this.escandalloDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// Table5TableAdapter
			// 
			this.Table5TableAdapter.ClearBeforeFill = true;
			// 
			// Table1TableAdapter
			// 
			this.Table1TableAdapter.ClearBeforeFill = true;
			// 
			// Table2TableAdapter
			// 
			this.Table2TableAdapter.ClearBeforeFill = true;
			// 
			// Table7TableAdapter
			// 
			this.Table7TableAdapter.ClearBeforeFill = true;
			// 
			// ChannelInfo2BindingSource
			// 
			this.ChannelInfo2BindingSource.DataSource = typeof(ChannelInfo2);
			// 
			// class1BindingSource
			// 
			this.class1BindingSource.DataSource = typeof(Class1);
			// 
			// class1BindingSource1
			// 
			this.class1BindingSource1.DataSource = typeof(Class1);
			// 
			// Reporte2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(726, 541);
			this.Controls.Add(this.reportViewer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Reporte2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Impresion de Recetas";
			this.Load += new System.EventHandler(this.Reporte2_Load);
			((System.ComponentModel.ISupportInitialize)(this.Table5BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.escandalloDataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Table1BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Table2BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Table7BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChannelInfoBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.escandalloDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChannelInfo2BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.class1BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.class1BindingSource1)).EndInit();
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Subscribed to both the form's Load and reportViewer1's Load, so it runs once for each
        /// event raised. Data flows from Table2 by name to the Id, then from Table5 and Table2 by
        /// that Id to the text fields, and the typed tables are refilled before the report is
        /// refreshed.
        /// </summary>
        private void Reporte2_Load(object sender, System.EventArgs e)
        {
            // The name is passed as a parameter. If several rows share the name, only the first
            // row's Id is used below.
            string SQL = "SELECT * FROM Table2 WHERE Plato = @Plato";
            // The connection comes from the escandalloConnectionString setting.
            string conn = Properties.Settings.Default.escandalloConnectionString;
            SqlDataAdapter dataAdapter;
            DataTable tabla = new DataTable();
            dataAdapter = new SqlDataAdapter(SQL, conn);
            dataAdapter.SelectCommand.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato));
            dataAdapter.Fill(tabla);
            BindingSource dateBindingSource = new BindingSource();
            dateBindingSource.DataSource = tabla;

            int regitros = tabla.Rows.Count;
            // With no matching dish the method returns before any refill or refresh, so the report
            // keeps whatever its tables already hold.
            if (regitros == 0)
            {
                return;
            }

            // Id goes through its string form into a 16-bit integer: "12" gives 12, a value above
            // 32767 throws OverflowException, and a non-numeric value throws FormatException.
            int id = System.Convert.ToInt16(tabla.Rows[0]["Id"].ToString());

            // The Table5 row is looked up by the same Id as the Table2 row.
            string SQL6 = "SELECT * FROM Table5 WHERE Id = '" + id + "'";
            SqlDataAdapter oDataAdapter6;
            DataTable oDataTable6 = new DataTable();
            oDataAdapter6 = new SqlDataAdapter(SQL6, conn);
            oDataAdapter6.Fill(oDataTable6);

            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = oDataTable6;

            RichTextBox m_EditRichTextBox = new RichTextBox();

            string elaboracion = "";
            string elaboracionRtf = "";
            string temporadas = "";

            // A missing Table5 row (Rows[0] out of range) throws here and is swallowed, leaving elaboracionRtf
            // and temporadas empty. A DBNull season flag counts as not set. For example, with
            // Primavera and Otoño true the seasons text is " Primavera \n Otoño \n".
            try
            {
                elaboracionRtf = oDataTable6.Rows[0]["Elaboracion"].ToString();
                if (oDataTable6.Rows[0]["Primavera"].Equals(true))
                {
                    temporadas += " Primavera \n";
                }
                if (oDataTable6.Rows[0]["Verano"].Equals(true))
                {
                    temporadas += " Verano \n";
                }
                if (oDataTable6.Rows[0]["Otoño"].Equals(true))
                {
                    temporadas += " Otoño \n";
                }
                if (oDataTable6.Rows[0]["Invierno"].Equals(true))
                {
                    temporadas += " Invierno \n";
                }
            }
            catch
            {

            }

            // Table2 is read again by Id to get the Ingredientes column of the same dish.
            string SQL7 = "SELECT * FROM Table2 WHERE Id = '" + id + "'";
            SqlDataAdapter dataAdapter7;
            DataTable tabla7 = new DataTable();
            dataAdapter7 = new SqlDataAdapter(SQL7, conn);
            dataAdapter7.Fill(tabla7);
            BindingSource bindingSource7 = new BindingSource();
            bindingSource7.DataSource = tabla7;

            // This Rows[0] is outside any try block, so an empty tabla7 throws
            // IndexOutOfRangeException out of the handler.
            string ingredientes = tabla7.Rows[0]["Ingredientes"].ToString();
            // Asterisks become spaces, so "sal*pimienta" turns into "sal pimienta".
            string ingredientes2 = ingredientes.Replace("*", " ");

            m_EditRichTextBox.Text = elaboracionRtf;
            // Setting Rtf to text that is not RTF throws ArgumentException, and the catch then
            // keeps the raw stored text. Stored RTF yields its plain text, while a stored "Cortar"
            // falls back to "Cortar" unchanged.
            try
            {
                m_EditRichTextBox.Rtf = elaboracionRtf;
                elaboracion = m_EditRichTextBox.Text;
            }
            catch
            {
                m_EditRichTextBox.Text = elaboracionRtf;
                elaboracion = elaboracionRtf;
            }

            // ClearBeforeFill is true for all three adapters, so each load replaces the table rows
            // instead of adding to them. Table2 is filtered by name and Table5 by the Id found
            // above.
            this.Table7TableAdapter.Fill(this.escandalloDataSet1.Table7);
            this.Table2TableAdapter.Fill(this.escandalloDataSet1.Table2, this.NombrePlato);
            this.Table5TableAdapter.Fill(this.escandalloDataSet1.Table5, Convert.ToInt16(id));

            string url = "http://msdn.microsoft.com/vs2005/rss.xml";
            Uri uri = new Uri(url);
            // The plain preparation text, the ingredient list and the season list go to
            // FeedReader. Its ChannelInfo2 feeds the "solvotro_ChannelInfo2" report data source.
            FeedReader feedReader = new FeedReader(uri, elaboracion, ingredientes2, temporadas);
            // ChannelInfo2 is read only after Load returns.
            feedReader.Load();
            this.ChannelInfo2BindingSource.DataSource = feedReader.ChannelInfo2;

            Class1 class1 = new Class1("wwwweeeeeefgfdgdgdddddddddddddddddddddeeee");
            class1.Title = "232323";
            this.class1BindingSource.DataSource = class1.Title;

            this.SetReportParameters2();
            // Re-renders the report from the data sources filled above.
            this.reportViewer1.RefreshReport();
            this.reportViewer1.RefreshReport();
        }

        private void SetReportParameters2()
        {
        }

        /// <summary>
        /// Follows the same lookup as Reporte2_Load but shows the Id and the plain preparation text
        /// in message boxes. It then stores that text in Table7 and refills the typed tables
        /// without refreshing the report.
        /// </summary>
        private void Reporte22_Load(object sender, System.EventArgs e)
        {
            string SQL4 = "SELECT * FROM Table2 WHERE Plato = @Plato";
            string conn = Properties.Settings.Default.escandalloConnectionString;
            SqlDataAdapter dataAdapter = new SqlDataAdapter(SQL4, conn);
            dataAdapter.SelectCommand.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato));
            DataTable tabla = new DataTable();
            dataAdapter.Fill(tabla);
            BindingSource dateBindingSource = new BindingSource();
            dateBindingSource.DataSource = tabla;

            int regitros = tabla.Rows.Count;
            if (regitros == 0)
            {
                return;
            }

            int id = System.Convert.ToInt16(tabla.Rows[0]["Id"].ToString());
            MessageBox.Show(id.ToString());

            string SQL6 = "SELECT * FROM Table5 WHERE Id = '" + id + "'";
            SqlDataAdapter oDataAdapter6;
            DataTable oDataTable6 = new DataTable();
            oDataAdapter6 = new SqlDataAdapter(SQL6, conn);
            oDataAdapter6.Fill(oDataTable6);

            // contador stays 0 here, so both the delete and the insert below target Table7 rows
            // with Id 0.
            int contador = 0;

            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = oDataTable6;

            int rows = oDataTable6.Rows.Count;

            if (regitros == 0)
            {
                return;
            }

            RichTextBox m_EditRichTextBox = new RichTextBox();

            string elaboracion = "";
            string elaboracionRtf = "";

            try
            {
                elaboracionRtf = oDataTable6.Rows[0]["Elaboracion"].ToString();
            }
            catch
            {

            }

            m_EditRichTextBox.Text = elaboracionRtf;
            try
            {
                m_EditRichTextBox.Rtf = elaboracionRtf;
                elaboracion = m_EditRichTextBox.Text;
            }
            catch
            {
                m_EditRichTextBox.Text = elaboracionRtf;
                elaboracion = elaboracionRtf;
            }
            MessageBox.Show(elaboracion);

            string q = "INSERT INTO Table7 (Id,Proveedores) VALUES (@Id,@Proveedores)";

            System.Data.SqlClient.SqlConnection objConnect2 = new System.Data.SqlClient.SqlConnection();
            objConnect2.ConnectionString = conn;
            objConnect2.Open();

            // Deleting first leaves Id 0 holding only the new text. If the delete fails, "No se
            // borra" is shown and the insert still runs.
            string SQL2 = "DELETE FROM Table7 WHERE Id = '" + contador + "'";
            try
            {
                System.Data.SqlClient.SqlCommand myCommand2 = new System.Data.SqlClient.SqlCommand(SQL2, objConnect2);
                myCommand2.ExecuteNonQuery();
            }
            catch
            {
                MessageBox.Show("No se borra");
            }

            try
            {
                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(q, objConnect2);
                myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Id", contador));
                // Proveedores receives the box's Text, which is the plain text after a successful
                // RTF load and the raw stored text otherwise.
                myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Proveedores", m_EditRichTextBox.Text));
                myCommand.ExecuteNonQuery();
                objConnect2.Close();
            }
            catch
            {
                // Any failure of the insert, such as a column mismatch in Table7, is reported with
                // this message rather than thrown.
                MessageBox.Show("Vuelve a abrir esta receta en modificar y guardala\nde nuevo ya que esta guardada en la versión antigua del programa");
            }

            // Refills the typed tables the same way Reporte2_Load does, with Table2 filtered by
            // name and Table5 by the dish Id.
            this.Table7TableAdapter.Fill(this.escandalloDataSet1.Table7);
            this.Table2TableAdapter.Fill(this.escandalloDataSet1.Table2, this.NombrePlato);
            this.Table5TableAdapter.Fill(this.escandalloDataSet1.Table5, Convert.ToInt16(id));
        }

        /// <summary>
        /// Does the same work as Reporte22_Load, writing the plain preparation text into Table7
        /// under Id 0. It then refills the typed tables and also refreshes the report at the end.
        /// </summary>
        private void reportViewer1_Load4(object sender, System.EventArgs e)
        {
            string SQL4 = "SELECT * FROM Table2 WHERE Plato = @Plato";
            string conn = Properties.Settings.Default.escandalloConnectionString;
            SqlDataAdapter dataAdapter = new SqlDataAdapter(SQL4, conn);
            dataAdapter.SelectCommand.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato));
            DataTable tabla = new DataTable();
            dataAdapter.Fill(tabla);
            BindingSource dateBindingSource = new BindingSource();
            dateBindingSource.DataSource = tabla;

            int regitros = tabla.Rows.Count;
            if (regitros == 0) {
                return;
            }

            int id = System.Convert.ToInt16(tabla.Rows[0]["Id"].ToString());
            MessageBox.Show(id.ToString());
	

            string SQL6 = "SELECT * FROM Table5 WHERE Id = '" + id + "'";
            SqlDataAdapter oDataAdapter6;
            DataTable oDataTable6 = new DataTable();
            oDataAdapter6 = new SqlDataAdapter(SQL6, conn);
            oDataAdapter6.Fill(oDataTable6);

            int contador = 0;



            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = oDataTable6;

            int rows = oDataTable6.Rows.Count;

            if (regitros == 0) {
                return;
            }

            RichTextBox m_EditRichTextBox = new RichTextBox();
            
            string elaboracion = "";

            string elaboracionRtf = "";

            try
            {
                elaboracionRtf = oDataTable6.Rows[0]["Elaboracion"].ToString();
            }
            catch
            {

            }
             
            m_EditRichTextBox.Text = elaboracionRtf;
            try
            {
                m_EditRichTextBox.Rtf = elaboracionRtf;
                elaboracion = m_EditRichTextBox.Text;
               
            }
            catch
            {
                m_EditRichTextBox.Text = elaboracionRtf;
                elaboracion = elaboracionRtf;
            }
            MessageBox.Show(elaboracion);

            string q = "INSERT INTO Table7 (Id,Proveedores) VALUES (@Id,@Proveedores)";

            System.Data.SqlClient.SqlConnection objConnect2 = new System.Data.SqlClient.SqlConnection();
            objConnect2.ConnectionString = conn;
            objConnect2.Open();


            // Same delete-then-insert order as in Reporte22_Load: a failed delete only shows "No
            // se borra", and the insert is attempted anyway.
            string SQL2 = "DELETE FROM Table7 WHERE Id = '" + contador + "'";
            try
            {
                    System.Data.SqlClient.SqlCommand myCommand2 = new System.Data.SqlClient.SqlCommand(SQL2, objConnect2);
                myCommand2.ExecuteNonQuery();
                }
                catch
                {
                    MessageBox.Show("No se borra");
                }

            try
            {
                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(q, objConnect2);
                myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Id", contador));
                myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Proveedores", m_EditRichTextBox.Text));


                myCommand.ExecuteNonQuery();
                objConnect2.Close();
            }
            catch
            {
                
                MessageBox.Show("Vuelve a abrir esta receta en modificar y guardala\nde nuevo ya que esta guardada en la versión antigua del programa");
            }

            this.Table7TableAdapter.ClearBeforeFill = true;
            this.Table7TableAdapter.Fill(this.escandalloDataSet1.Table7);

            this.Table2TableAdapter.ClearBeforeFill = true;
            this.Table2TableAdapter.Fill(this.escandalloDataSet1.Table2, this.NombrePlato);


            this.Table5TableAdapter.ClearBeforeFill = true;
            this.Table5TableAdapter.Fill(this.escandalloDataSet1.Table5, Convert.ToInt16(id));
            // Re-renders the report so the refilled tables appear.
            reportViewer1.RefreshReport();
        }

		/// <summary>
		/// Sets the single report parameter PatternToMatch. An empty value is replaced by "*"
		/// before it is sent.
		/// </summary>
		private void SetReportParameters()
		{
			string cadena;
			cadena = "weweweweweewwe";
            
			if (string.IsNullOrEmpty(cadena))
				cadena = "*";
			// The name must match a parameter declared in the report definition loaded into
			// LocalReport.
			ReportParameter textToMatch = new ReportParameter("PatternToMatch", cadena);			
			reportViewer1.LocalReport.SetParameters(new ReportParameter[] {  textToMatch });
		}

        /// <summary>
        /// Rewrites the dish's Table5 row so that Elaboracion holds plain text instead of RTF. It
        /// looks up the Id by name, converts the stored text and deletes the old row, then inserts
        /// a new one and refreshes the report.
        /// </summary>
        private void GuardarElaboracion()
        {
            string SQL2 = "SELECT * FROM Table2 WHERE Plato = @Plato";

            
            string conn = Properties.Settings.Default.escandalloConnectionString;
            SqlDataAdapter dataAdapter2;
            DataTable tabla2 = new DataTable();
            dataAdapter2 = new SqlDataAdapter(SQL2, conn);
            dataAdapter2.SelectCommand.Parameters.Add(new SqlParameter("@Plato", this.NombrePlato));
            dataAdapter2.Fill(tabla2);
            BindingSource dateBindingSource2 = new BindingSource();
            dateBindingSource2.DataSource = tabla2;



            int regitros = tabla2.Rows.Count;
            if (regitros == 0)
            {
                return;
            }

            int id = System.Convert.ToInt16(tabla2.Rows[0]["Id"].ToString());


            string SQL6 = "SELECT * FROM Table5 WHERE Id = '" + id + "'";
            SqlDataAdapter oDataAdapter6;
            DataTable oDataTable6 = new DataTable();
            oDataAdapter6 = new SqlDataAdapter(SQL6, conn);
            oDataAdapter6.Fill(oDataTable6);

            BindingSource bindingSource6 = new BindingSource();
            bindingSource6.DataSource = oDataTable6;

            string SQL9 = "SELECT * FROM Table5 WHERE Id = '" +id + "'";
            SqlDataAdapter dataAdapter9;
            DataTable tabla9 = new DataTable();
            dataAdapter9 = new SqlDataAdapter(SQL9, conn);
            dataAdapter9.Fill(tabla9);
            BindingSource dataBindingSource9 = new BindingSource();
            dataBindingSource9.DataSource = tabla9;

            // Reads Ingredientes from the Table5 row outside any try, so a dish without a Table5
            // row throws IndexOutOfRangeException here, before anything is deleted.
            string sal = tabla9.Rows[0]["Ingredientes"].ToString();

            string sal2 = sal.Replace("*", " - ");

            RichTextBox m_EditRichTextBox = new RichTextBox();

           string elaboracion =  "";
           string elaboracionRtf = "";
           
            try
            {
                elaboracionRtf = oDataTable6.Rows[0]["Elaboracion"].ToString();
            }
            catch
            {
                // When Elaboracion cannot be read, elaboracionRtf stays empty and the new row stores empty
                // text.
                MessageBox.Show("No contiene Elaboración");
            }
            // RTF is converted to plain text; text that is not RTF throws in the setter and is
            // copied into the box as is.
            try
            {
                m_EditRichTextBox.Rtf = elaboracionRtf;
                elaboracion = m_EditRichTextBox.Text;
            }
            catch
            {
                m_EditRichTextBox.Text = elaboracionRtf;
                elaboracion = m_EditRichTextBox.Text;
            }

            // The new row carries only Id and Elaboracion, and other Table5 columns of the deleted
            // row are not copied into it.
            string q = "INSERT INTO Table5 (Id,Elaboracion) VALUES (@Id,@Elaboracion)";

            // Every Table5 row with this Id is deleted before the single insert. A failed delete
            // shows "No se borra" and the insert still follows.
            string SQL3 = "DELETE FROM Table5 WHERE Id = '" + id + "'";
            System.Data.SqlClient.SqlConnection objConnect2 = new System.Data.SqlClient.SqlConnection();
            objConnect2.ConnectionString = conn;
            objConnect2.Open();
            try
            {
                System.Data.SqlClient.SqlCommand myCommand2 = new System.Data.SqlClient.SqlCommand(SQL3, objConnect2);
                myCommand2.ExecuteNonQuery();
            }
            catch
            {
                MessageBox.Show("No se borra");
            }


            // The insert runs outside any try, so a database error here propagates to the caller.
            System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(q, objConnect2);
            myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Id", id));
            myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Elaboracion", m_EditRichTextBox.Text));


            myCommand.ExecuteNonQuery();


            objConnect2.Close();




            // Refills all three typed tables after the rewrite so the report reads the stored
            // plain text.
            this.Table7TableAdapter.ClearBeforeFill = true;
            this.Table7TableAdapter.Fill(this.escandalloDataSet1.Table7);

            this.Table2TableAdapter.ClearBeforeFill = true;
            this.Table2TableAdapter.Fill(this.escandalloDataSet1.Table2, this.NombrePlato);


            this.Table5TableAdapter.ClearBeforeFill = true;
            this.Table5TableAdapter.Fill(this.escandalloDataSet1.Table5, Convert.ToInt16(id));

            reportViewer1.RefreshReport();
        }
	}
}
