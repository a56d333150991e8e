using System;
using System.IO;
using System.Media;

namespace Media
{
	/// <summary>
	/// Plays a song that ships beside the program, without blocking, through SoundPlayer.
	/// </summary>
	public class MP3Player
	{
		private SoundPlayer sonido;

		public void Open(string nombre)
		{
			sonido = new SoundPlayer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nombre));
		}

		public void Play()
		{
			sonido.Play();
		}
	}
}
