/*
 * Restores a database's data and log files from a named backup folder beside the program, then
 * starts a companion executable. Main checks that the companion exists, reads the backup name from
 * the current user's registry, copies the live files to .bak, deletes them and copies the backup
 * files into their place. Any failure during the file steps prints an error and exits with code 1.
 * WaitSeconds is a busy-wait delay used between steps.
 */
using System;
using System.IO;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("------------------------------------------");
            Console.WriteLine("- Restaura 1.0 para escandallo de Cocina -");
            Console.WriteLine("------------------------------------------\n");
            Console.WriteLine (" Dalvarix 2010 ( soporte@escandallo.example )\n\n");

            WaitSeconds (3);

            string NBackup = "";
            string PathBD = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // SOLVOTRO.EXE is looked for, and later started, beside this program, in PathBD,
            // whatever the current directory.
            if (!File.Exists(Path.Combine(PathBD, "SOLVOTRO.EXE")))
            {
                Console.WriteLine("Applicación inseparable de Escandallo de cocina");
                Environment.Exit(1);
            }

            Microsoft.Win32.RegistryKey RK;
            Microsoft.Win32.RegistryKey RKW;
            try
            {
                //Mirar Backup anterior
                RK = Microsoft.Win32.Registry.CurrentUser;
                RK = RK.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
                // A missing value gives null, which Convert.ToString turns into an empty string.
                NBackup = Convert.ToString(RK.GetValue("NombreBackup"));
                // When the name is empty, an empty value is written back so it exists for later
                // runs.
                if (NBackup == "")
                {
                    RKW = Microsoft.Win32.Registry.CurrentUser;
                    RKW = RKW.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
                    RKW.SetValue("NombreBackup", NBackup);
                }



            }
            catch { }

            // Joined to PathBD by plain concatenation: with PathBD "C:\App" and name "X", the data
            // file is "C:\App\Escandallo Backup\X_Data.mdf".
            string PathBackup = "\\Escandallo Backup\\";
            
            string data = PathBD + "\\escandallo.mdf";
            string log = PathBD + "\\escandallo_log.ldf";

            try
            {
                Console.Write("\n.");
                // Overwrite is allowed, so each run replaces the previous .bak files.
                File.Copy(data, PathBD + "\\escandallo.bak", true);
                Console.Write(".");
                File.Copy(log, PathBD + "\\escandallo_log.bak", true);
                Console.Write(".");
                // The live files are deleted only after both copies to .bak succeed and both backup
                // files are found, so a failed copy or a missing backup leaves the database untouched.
                if (!File.Exists(PathBD + PathBackup + NBackup + "_Data.mdf") || !File.Exists(PathBD + PathBackup + NBackup + "_Log.ldf"))
                    throw new FileNotFoundException();
                File.Delete(data);
                Console.Write(".");
                File.Delete(log);
                Console.Write(".");
                // If NBackup is empty the name becomes "_Data.mdf".
                File.Copy(PathBD + PathBackup + NBackup + "_Data.mdf", PathBD + "\\escandallo.mdf", true);
                Console.Write(".");
                File.Copy(PathBD + PathBackup + NBackup + "_Log.ldf", PathBD + "\\escandallo_log.ldf", true);
                Console.Write(".");



            }
            catch
            {
                Console.WriteLine("\n\nError al restaurar los archivos...");
                WaitSeconds(1);
                Environment.Exit(1);
            }


            Console.WriteLine("\n\nFinalizado....");
            WaitSeconds(1);

            // The process is started without waiting for it; Main ends right after.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = Path.Combine(PathBD, "SOLVOTRO.EXE");
            process.StartInfo.WorkingDirectory = PathBD;
            process.Start();

        }

        private static void WaitSeconds(double nSecs)
        {

            // For 3 this builds "0.00:00:3", which parses as three seconds; commas become dots, so
            // a value formatted as "1,5" becomes "1.5".
            String sTiempoEsperar = "0.00:00:" + nSecs.ToString().Replace(",", ".");
            TimeSpan oTiempoEsperar = TimeSpan.Parse(sTiempoEsperar);
            DateTime oFechaActual = DateTime.Now;
            DateTime oFechaFin = oFechaActual.Add(oTiempoEsperar);
            // Spins on DateTime.Now until the end time, keeping the thread busy instead of
            // sleeping.
            while (oFechaActual < oFechaFin)
            {
                oFechaActual = System.DateTime.Now;
            }
        }

    }
}
