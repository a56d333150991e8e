/*
 * Shows the embedded Report1.rdlc in a docked ReportViewer. A BindingSource feeds it the typed
 * dataset's Table1, which the Load handler fills from the database.
 */
using System;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// Prints the price list: Table1's product, measure and price.
	/// </summary>
	public class Report : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		private System.Windows.Forms.BindingSource Table1BindingSource;
		private escandalloDataSet1 escandalloDataSet1;
		private solvotro.escandalloDataSet1TableAdapters.Table1TableAdapter Table1TableAdapter;

		public Report()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.Table1BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.escandalloDataSet1 = new escandalloDataSet1();
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			this.Table1TableAdapter = new solvotro.escandalloDataSet1TableAdapters.Table1TableAdapter();
			((System.ComponentModel.ISupportInitialize)(this.Table1BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.escandalloDataSet1)).BeginInit();
			this.SuspendLayout();
			// 
			// Table1BindingSource
			// 
			this.Table1BindingSource.DataMember = "Table1";
			this.Table1BindingSource.DataSource = this.escandalloDataSet1;
			// 
			// escandalloDataSet1
			// 
			this.escandalloDataSet1.DataSetName = "escandalloDataSet1";
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			reportDataSource1.Name = "escandalloDataSet1_Table1";
			reportDataSource1.Value = this.Table1BindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "solvotro.Report1.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(726, 541);
			this.reportViewer1.TabIndex = 0;
			// 
			// Table1TableAdapter
			// 
			this.Table1TableAdapter.ClearBeforeFill = true;
			// 
			// Report
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(726, 541);
			this.Controls.Add(this.reportViewer1);
			this.Name = "Report";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Impresion de Precios";
			this.Load += new System.EventHandler(this.Report_Load);
			((System.ComponentModel.ISupportInitialize)(this.Table1BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.escandalloDataSet1)).EndInit();
			this.ResumeLayout(false);
		}

		private void Report_Load(object sender, EventArgs e)
		{
			// Fill has to come before RefreshReport, or the report renders against an empty table.
			// ClearBeforeFill drops any earlier rows.
			this.Table1TableAdapter.Fill(this.escandalloDataSet1.Table1);
			this.reportViewer1.RefreshReport();
		}
	}
}
