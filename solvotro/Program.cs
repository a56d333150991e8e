using System;
using System.Windows.Forms;

namespace solvotro
{
	static class Program
	{
		/// <summary>
		/// No argument opens the ingredient window; "grupos" the groups, "plato [grupo]" a new dish
		/// and "receta &lt;plato&gt;" the recipe print.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			string orden = args.Length > 0 ? args[0] : "";
			string valor = args.Length > 1 ? args[1] : "";
			if (orden == "grupos")
				Application.Run(new Materiales());
			else if (orden == "plato")
				Application.Run(new Plato(valor));
			else if (orden == "receta")
				Application.Run(new Reporte2(valor));
			else
				Application.Run(new Form1());
		}
	}
}
