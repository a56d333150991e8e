// Stand-in for Microsoft's ReportViewer control (Microsoft.Reporting.WinForms), which no registry
// here serves. It renders no report definition: RefreshReport shows, as read-only text, each data
// source's name and its rows (field: value) so that what the report would print can be read on
// screen, or an error text when ReportEmbeddedResource names no resource of the program.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	public class ReportViewer : UserControl
	{
		readonly TextBox texto = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

		public ReportViewer()
		{
			LocalReport = new LocalReport();
			Controls.Add(texto);
		}

		public LocalReport LocalReport { get; private set; }

		public void RefreshReport()
		{
			texto.Text = LocalReport.Texto();
		}
	}

	public class LocalReport
	{
		string informe;
		Assembly programa;
		readonly List<ReportParameter> parametros = new List<ReportParameter>();

		public LocalReport()
		{
			DataSources = new Collection<ReportDataSource>();
		}

		public Collection<ReportDataSource> DataSources { get; private set; }

		public bool EnableHyperlinks { get; set; }

		/// <summary>The resource is looked up in the assembly that names it.</summary>
		public string ReportEmbeddedResource
		{
			get { return informe; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { informe = value; programa = Assembly.GetCallingAssembly(); }
		}

		public void SetParameters(IEnumerable<ReportParameter> valores)
		{
			parametros.AddRange(valores);
		}

		internal string Texto()
		{
			if (programa == null || !programa.GetManifestResourceNames().Contains(informe))
				return "Error: el informe '" + informe + "' no está entre los recursos del programa.";
			StringBuilder sb = new StringBuilder(informe + "\r\n");
			foreach (ReportParameter p in parametros)
				sb.Append(p.Name + " = " + p.Value + "\r\n");
			foreach (ReportDataSource origen in DataSources)
			{
				sb.Append("\r\n[" + origen.Name + "]\r\n");
				if (origen.Value == null)
					continue;
				PropertyDescriptorCollection campos = ListBindingHelper.GetListItemProperties(origen.Value);
				foreach (object fila in ListBindingHelper.GetList(origen.Value) as System.Collections.IEnumerable ?? new[] { origen.Value })
				{
					foreach (PropertyDescriptor campo in campos)
						sb.Append(campo.Name + ": " + campo.GetValue(fila) + "\r\n");
					sb.Append("\r\n");
				}
			}
			return sb.ToString();
		}
	}

	public class ReportDataSource
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}

	public class ReportParameter
	{
		public ReportParameter(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}
}
