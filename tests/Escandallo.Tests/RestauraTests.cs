/*
 * Runs Restaura end to end under mono in a fresh folder holding current database files, a "copia"
 * backup pair in "Escandallo Backup" and a shell script named SOLVOTRO.EXE. Each test first stores
 * a backup name in the registry, then checks Restaura's exit code, its output and which files it
 * renamed, replaced or started.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Escandallo.Tests
{
	/// <summary>
	/// Restaura run as a user runs it, from a folder that holds it, the database and SOLVOTRO.EXE
	/// (here a script that leaves a mark when it is started).
	/// </summary>
	public class RestauraTests : Prueba
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own random folder.
		/// </summary>
		readonly string carpeta = Directory.CreateDirectory(Path.Combine(Servidor.Carpeta, Path.GetRandomFileName())).FullName;

		public RestauraTests()
		{
			File.Copy(Path.Combine(Servidor.Bin, "Restaura.exe"), Path.Combine(carpeta, "Restaura.exe"));
			File.WriteAllText(Path.Combine(carpeta, "escandallo.mdf"), "actual");
			File.WriteAllText(Path.Combine(carpeta, "escandallo_log.ldf"), "log actual");
			Directory.CreateDirectory(Path.Combine(carpeta, "Escandallo Backup"));
			File.WriteAllText(Path.Combine(carpeta, "Escandallo Backup", "copia_Data.mdf"), "copia");
			File.WriteAllText(Path.Combine(carpeta, "Escandallo Backup", "copia_Log.ldf"), "log copia");
			// When started, the script writes a file named "arrancado" into its working directory;
			// chmod makes it runnable.
			File.WriteAllText(Path.Combine(carpeta, "SOLVOTRO.EXE"), "#!/bin/sh\necho > arrancado\n");
			Process.Start("chmod", "+x \"" + Path.Combine(carpeta, "SOLVOTRO.EXE") + "\"").WaitForExit();
		}

		string Restaurar(int salida)
		{
			ProcessStartInfo inicio = new ProcessStartInfo("mono", "Restaura.exe") { WorkingDirectory = carpeta, UseShellExecute = false, RedirectStandardOutput = true };
			using (Process restaura = Process.Start(inicio))
			{
				// All output is read before waiting, so a full pipe cannot block the child
				// process.
				string texto = restaura.StandardOutput.ReadToEnd();
				restaura.WaitForExit();
				Assert.Equal(salida, restaura.ExitCode);
				return texto;
			}
		}

		/// <summary>Flushed at once, so that Restaura, another process, reads it.</summary>
		static void Backup(string nombre)
		{
			RegistryKey ventanas = Ventanas;
			ventanas.SetValue("NombreBackup", nombre);
			ventanas.Flush();
		}

		string Leer(string nombre)
		{
			return File.ReadAllText(Path.Combine(carpeta, nombre));
		}

		[Fact]
		public void GuardaCopiasRestauraElBackupYArrancaElPrograma()
		{
			Backup("copia");
			Assert.Contains("Finalizado....", Restaurar(0));
			// The name "copia" picks copia_Data.mdf and copia_Log.ldf, and the replaced files
			// survive as .bak.
			Assert.Equal("actual|log actual|copia|log copia", Leer("escandallo.bak") + "|" + Leer("escandallo_log.bak") + "|" + Leer("escandallo.mdf") + "|" + Leer("escandallo_log.ldf"));
			// The program may start after Restaura exits, so this polls up to 50 times 100 ms,
			// about 5 seconds.
			for (int i = 0; i < 50 && !File.Exists(Path.Combine(carpeta, "arrancado")); i++)
				Thread.Sleep(100);
			Assert.True(File.Exists(Path.Combine(carpeta, "arrancado")));
		}

		[Fact]
		public void SinElProgramaSaleConUnoSinTocarNada()
		{
			Backup("copia");
			File.Delete(Path.Combine(carpeta, "SOLVOTRO.EXE"));
			Assert.Contains("Applicación inseparable de Escandallo de cocina", Restaurar(1));
			Assert.Equal("actual|log actual", Leer("escandallo.mdf") + "|" + Leer("escandallo_log.ldf"));
			Assert.False(File.Exists(Path.Combine(carpeta, "escandallo.bak")));
		}

		[Fact]
		public void SinLosArchivosDelBackupLoDiceYSaleConUno()
		{
			// No "otra" files exist in the backup folder, so the current files must stay as they
			// were.
			Backup("otra");
			Assert.Contains("Error al restaurar los archivos...", Restaurar(1));
			Assert.Equal("actual|log actual", Leer("escandallo.mdf") + "|" + Leer("escandallo_log.ldf"));
		}
	}
}
