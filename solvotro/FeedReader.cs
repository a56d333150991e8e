using System;

namespace solvotro
{
	/// <summary>
	/// Builds the ChannelInfo2 of a recipe from the preparation, ingredient list and season list
	/// that Reporte2 hands it; the Uri is kept as its link. Nothing is fetched.
	/// </summary>
	public class FeedReader
	{
		private Uri enlace;
		private string elaboracion, ingredientes, temporadas;

		public FeedReader(Uri enlace, string elaboracion, string ingredientes, string temporadas)
		{
			this.enlace = enlace;
			this.elaboracion = elaboracion;
			this.ingredientes = ingredientes;
			this.temporadas = temporadas;
		}

		public ChannelInfo2 ChannelInfo2 { get; private set; }

		public void Load()
		{
			ChannelInfo2 = new ChannelInfo2
			{
				Link = enlace.ToString(),
				Elaboracion = elaboracion,
				Ingredientes = ingredientes,
				Temporadas = temporadas
			};
		}
	}

	/// <summary>
	/// What the recipe report prints (its data source solvotro_ChannelInfo2): the plain preparation,
	/// the ingredients and the seasons.
	/// </summary>
	public class ChannelInfo2
	{
		public string Link { get; set; }
		public string Elaboracion { get; set; }
		public string Ingredientes { get; set; }
		public string Temporadas { get; set; }
	}

	/// <summary>A titled item that Reporte2 binds by its Title.</summary>
	public class Class1
	{
		public Class1(string title)
		{
			Title = title;
		}

		public string Title { get; set; }
	}
}
