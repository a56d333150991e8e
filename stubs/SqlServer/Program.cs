// Stand-in for SQL Server Express (not Microsoft's server). It speaks TDS 7.4 on 127.0.0.1 to the
// program's SqlClient (PRELOGIN without encryption, LOGIN7 with any SQL login, SQL batches, the
// RPC sp_executesql and the begin, commit and rollback of a local transaction) and hands every
// statement to SQLite through Microsoft.Data.Sqlite; every result comes from SQLite, with the
// column types that the schema declares.
// Use: SqlServer <base.mdf> [esquema.sql] [puerto]   (puerto 1433 when not given)
// With a schema and no database file, it creates the database from the schema and writes the
// empty log file <base>_log.ldf beside it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Program
    {
        static string Base;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Uso: SqlServer <base.mdf> [esquema.sql] [puerto]");
                return 2;
            }
            Base = Path.GetFullPath(args[0]);
            if (args.Length > 1 && !File.Exists(Base))
                Crear(args[1]);
            int puerto = args.Length > 2 ? int.Parse(args[2]) : 1433;
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            try
            {
                escucha.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("No se puede escuchar en 127.0.0.1," + puerto + ": " + e.Message);
                return 1;
            }
            Console.WriteLine("SQL Server (SQLite) en 127.0.0.1," + puerto + ": " + Base);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                new Thread(() => new Sesion(cliente).Atender()) { IsBackground = true }.Start();
            }
        }

        static void Crear(string esquema)
        {
            using (SqliteConnection cn = Abrir())
            using (SqliteCommand cmd = cn.CreateCommand())
            {
                cmd.CommandText = File.ReadAllText(esquema);
                cmd.ExecuteNonQuery();
            }
            string log = Path.Combine(Path.GetDirectoryName(Base), Path.GetFileNameWithoutExtension(Base) + "_log.ldf");
            File.WriteAllBytes(log, new byte[0]);
        }

        /// <summary>
        /// No pooling: each session opens the file anew, so a database that Restaura copied in is
        /// the one that the next session reads. The schema's NOCASE collation ignores the case of
        /// every letter, not only of ASCII ones, as SQL Server's default collation does.
        /// </summary>
        internal static SqliteConnection Abrir()
        {
            SqliteConnectionStringBuilder cadena = new SqliteConnectionStringBuilder { DataSource = Base, Pooling = false };
            SqliteConnection cn = new SqliteConnection(cadena.ToString());
            cn.Open();
            cn.CreateCollation("NOCASE", (a, b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase));
            return cn;
        }
    }

    /// <summary>One client connection: reads TDS messages and answers each one.</summary>
    class Sesion
    {
        const int TamPaquete = 4096;
        readonly TcpClient cliente;
        readonly NetworkStream red;
        SqliteConnection cn;

        public Sesion(TcpClient cliente)
        {
            this.cliente = cliente;
            red = cliente.GetStream();
        }

        public void Atender()
        {
            try
            {
                byte tipo;
                byte[] mensaje;
                while ((mensaje = Leer(out tipo)) != null)
                {
                    Respuesta r = new Respuesta();
                    switch (tipo)
                    {
                        case 0x12: PreLogin(r); break;
                        // Any login is accepted: the LOGIN7 body, with its user name and password,
                        // is never read, whereas SQL Server checks the credentials before it
                        // answers with LOGINACK.
                        case 0x10: cn = Program.Abrir(); Login(r); break;
                        case 0x01: Lote(mensaje, r); break;
                        case 0x03: Rpc(mensaje, r); break;
                        // An attention is acknowledged with DONE_ATTN but cancels nothing here,
                        // since each message is answered in full before the next one is read; SQL
                        // Server stops the batch that is running.
                        case 0x06: r.Done(0xFD, 0x20, 0); break;
                        case 0x0E: Transaccion(mensaje, r); break;
                        default: r.Error("Mensaje TDS no admitido: " + tipo); r.Done(0xFD, 0x02, 0); break;
                    }
                    Enviar(r.Datos());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally
            {
                if (cn != null) cn.Dispose();
                cliente.Close();
            }
        }

        byte[] Leer(out byte tipo)
        {
            MemoryStream mensaje = new MemoryStream();
            tipo = 0;
            while (true)
            {
                byte[] cabecera = LeerExacto(8);
                if (cabecera == null) return null;
                tipo = cabecera[0];
                int largo = (cabecera[2] << 8) | cabecera[3];
                byte[] cuerpo = LeerExacto(largo - 8);
                if (cuerpo == null) return null;
                mensaje.Write(cuerpo, 0, cuerpo.Length);
                if ((cabecera[1] & 0x01) != 0) return mensaje.ToArray();
            }
        }

        byte[] LeerExacto(int n)
        {
            byte[] b = new byte[n];
            int leido = 0;
            while (leido < n)
            {
                int k = red.Read(b, leido, n - leido);
                if (k == 0) return null;
                leido += k;
            }
            return b;
        }

        void Enviar(byte[] datos)
        {
            int posicion = 0;
            byte paquete = 1;
            do
            {
                int n = Math.Min(TamPaquete - 8, datos.Length - posicion);
                bool ultimo = posicion + n >= datos.Length;
                byte[] p = new byte[n + 8];
                p[0] = 0x04;
                p[1] = (byte)(ultimo ? 0x01 : 0x00);
                p[2] = (byte)((n + 8) >> 8);
                p[3] = (byte)(n + 8);
                p[6] = paquete++;
                Buffer.BlockCopy(datos, posicion, p, 8, n);
                red.Write(p, 0, p.Length);
                posicion += n;
            } while (posicion < datos.Length);
        }

        /// <summary>VERSION, ENCRYPTION = not supported (no TLS at all), INSTOPT = 0.</summary>
        static void PreLogin(Respuesta r)
        {
            r.Bytes(0x00, 0x00, 16, 0x00, 6, 0x01, 0x00, 22, 0x00, 1, 0x02, 0x00, 23, 0x00, 1, 0xFF);
            r.Bytes(11, 0, 0, 0, 0, 0, 0x02, 0x00);
        }

        static void Login(Respuesta r)
        {
            // The current database is always reported as escandallo, changed from master, whatever
            // database the login asks for; SQL Server switches to the requested database or fails
            // the login.
            r.EnvChange(1, "escandallo", "master");
            // SQL_Latin1_General_CP1_CI_AS, the default collation.
            r.Bytes(0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0);
            Respuesta a = new Respuesta();
            a.Bytes(1, 0x74, 0x00, 0x00, 0x04);
            a.BVarchar("Microsoft SQL Server");
            a.Bytes(11, 0, 0, 0);
            byte[] cuerpo = a.Datos();
            r.Bytes(0xAD);
            r.UShort(cuerpo.Length);
            r.Bytes(cuerpo);
            // The packet size is fixed at 4096 and the size that the client asks for is ignored,
            // whereas SQL Server accepts the client's size within its limits and reports that size
            // back.
            r.EnvChange(4, TamPaquete.ToString(), TamPaquete.ToString());
            r.Done(0xFD, 0, 0);
        }

        void Lote(byte[] mensaje, Respuesta r)
        {
            int cabeceras = BitConverter.ToInt32(mensaje, 0);
            string sql = Encoding.Unicode.GetString(mensaje, cabeceras, mensaje.Length - cabeceras);
            Ejecutar(sql, new List<SqliteParameter>(), r, 0xFD);
        }

        void Rpc(byte[] mensaje, Respuesta r)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(mensaje));
            br.ReadBytes(br.ReadInt32() - 4);
            ushort nombre = br.ReadUInt16();
            bool executesql = nombre == 0xFFFF ? br.ReadUInt16() == 10
                : Encoding.Unicode.GetString(br.ReadBytes(nombre * 2)).ToLowerInvariant().EndsWith("sp_executesql");
            br.ReadUInt16();
            if (!executesql)
            {
                r.Error("Solo se admite el procedimiento sp_executesql");
                r.Done(0xFE, 0x02, 0);
                return;
            }
            string sql = null;
            List<SqliteParameter> parametros = new List<SqliteParameter>();
            for (int i = 0; br.BaseStream.Position < br.BaseStream.Length; i++)
            {
                string pnombre = Encoding.Unicode.GetString(br.ReadBytes(br.ReadByte() * 2));
                br.ReadByte();
                object valor = Valor(br);
                if (i == 0) sql = (string)valor;
                else if (i > 1) parametros.Add(new SqliteParameter(pnombre, valor ?? DBNull.Value));
            }
            Ejecutar(sql, parametros, r, 0xFF);
            r.Bytes(0x79, 0, 0, 0, 0);
            r.Done(0xFE, 0, 0);
        }

        /// <summary>
        /// A transaction manager request: TM_BEGIN_XACT, TM_COMMIT_XACT or TM_ROLLBACK_XACT becomes
        /// BEGIN, COMMIT or ROLLBACK in SQLite, and the ENVCHANGE that follows hands the client the
        /// transaction's descriptor, or takes it back.
        /// </summary>
        void Transaccion(byte[] mensaje, Respuesta r)
        {
            int peticion = BitConverter.ToUInt16(mensaje, BitConverter.ToInt32(mensaje, 0));
            string sql = peticion == 5 ? "BEGIN" : peticion == 7 ? "COMMIT" : peticion == 8 ? "ROLLBACK" : null;
            if (sql == null)
            {
                r.Error("Petición de transacción no admitida: " + peticion);
                r.Done(0xFD, 0x02, 0);
                return;
            }
            // Every transaction in every session gets the same descriptor, 1, whereas SQL Server
            // gives each transaction its own descriptor.
            byte[] descriptor = BitConverter.GetBytes(1L);
            r.Bytes(0xE3);
            r.UShort(11);
            if (peticion == 5) { r.Bytes(8, 8); r.Bytes(descriptor); r.Bytes(0); }
            else { r.Bytes((byte)(peticion == 7 ? 9 : 10), 0, 8); r.Bytes(descriptor); }
            Ejecutar(sql, new List<SqliteParameter>(), r, 0xFD);
        }

        /// <summary>Reads a parameter's TYPE_INFO and its value.</summary>
        static object Valor(BinaryReader br)
        {
            byte tipo = br.ReadByte();
            switch (tipo)
            {
                case 0x1F: return null;
                case 0x30: return (long)br.ReadByte();
                case 0x32: return br.ReadByte() != 0;
                case 0x34: return (long)br.ReadInt16();
                case 0x38: return (long)br.ReadInt32();
                case 0x7F: return br.ReadInt64();
                case 0x3B: return (double)br.ReadSingle();
                case 0x3E: return br.ReadDouble();
                case 0x26:
                case 0x68:
                case 0x6D:
                    {
                        br.ReadByte();
                        int n = br.ReadByte();
                        if (n == 0) return null;
                        if (tipo == 0x68) return br.ReadByte() != 0;
                        if (tipo == 0x6D) return n == 4 ? br.ReadSingle() : br.ReadDouble();
                        return n == 1 ? br.ReadByte() : n == 2 ? br.ReadInt16() : n == 4 ? br.ReadInt32() : br.ReadInt64();
                    }
                case 0x6A:
                case 0x6C:
                    {
                        br.ReadBytes(2);
                        byte escala = br.ReadByte();
                        int n = br.ReadByte();
                        if (n == 0) return null;
                        bool positivo = br.ReadByte() == 1;
                        byte[] entero = new byte[16];
                        br.Read(entero, 0, n - 1);
                        decimal d = new decimal(BitConverter.ToInt32(entero, 0), BitConverter.ToInt32(entero, 4),
                            BitConverter.ToInt32(entero, 8), !positivo, escala);
                        return (double)d;
                    }
                case 0xE7:
                case 0xEF:
                case 0xA7:
                case 0xAF:
                case 0xA5:
                case 0xAD:
                    {
                        ushort maximo = br.ReadUInt16();
                        bool texto = tipo != 0xA5 && tipo != 0xAD;
                        if (texto) br.ReadBytes(5);
                        byte[] b;
                        if (maximo == 0xFFFF)
                        {
                            if (br.ReadUInt64() == ulong.MaxValue) return null;
                            MemoryStream plp = new MemoryStream();
                            for (uint trozo = br.ReadUInt32(); trozo != 0; trozo = br.ReadUInt32())
                                plp.Write(br.ReadBytes((int)trozo), 0, (int)trozo);
                            b = plp.ToArray();
                        }
                        else
                        {
                            ushort largo = br.ReadUInt16();
                            if (largo == 0xFFFF) return null;
                            b = br.ReadBytes(largo);
                        }
                        return Texto(tipo, b);
                    }
                case 0x63:
                case 0x23:
                case 0x22:
                    {
                        br.ReadInt32();
                        if (tipo != 0x22) br.ReadBytes(5);
                        int largo = br.ReadInt32();
                        if (largo == -1) return null;
                        return Texto(tipo, br.ReadBytes(largo));
                    }
                default:
                    throw new NotSupportedException("Tipo TDS no admitido: 0x" + tipo.ToString("X2"));
            }
        }

        static object Texto(byte tipo, byte[] b)
        {
            if (tipo == 0xA5 || tipo == 0xAD || tipo == 0x22) return b;
            if (tipo == 0xA7 || tipo == 0xAF || tipo == 0x23) return Encoding.Latin1.GetString(b);
            return Encoding.Unicode.GetString(b);
        }

        /// <summary>
        /// Runs the SQL in SQLite and writes each result set as COLMETADATA, ROW and a DONE token
        /// (DONEINPROC inside sp_executesql); a statement without rows answers its row count, and
        /// a SQLite error goes back as an ERROR token.
        /// </summary>
        void Ejecutar(string sql, List<SqliteParameter> parametros, Respuesta r, byte done)
        {
            try
            {
                using (SqliteCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parametros);
                    using (SqliteDataReader rd = cmd.ExecuteReader())
                    {
                        long? pendiente = null;
                        do
                        {
                            if (rd.FieldCount == 0) continue;
                            if (pendiente != null) r.Done(done, 0x11, pendiente.Value);
                            pendiente = Conjunto(rd, r);
                        } while (rd.NextResult());
                        r.Done(done, 0x10, pendiente ?? Math.Max(0, rd.RecordsAffected));
                    }
                }
            }
            catch (Exception e) when (e is SqliteException || e is NotSupportedException || e is InvalidOperationException)
            {
                r.Error(e.Message);
                r.Done(done, 0x02, 0);
            }
        }

        long Conjunto(SqliteDataReader rd, Respuesta r)
        {
            DataTable esquema = rd.GetSchemaTable();
            Columna[] columnas = new Columna[rd.FieldCount];
            r.Bytes(0x81);
            r.UShort(columnas.Length);
            for (int i = 0; i < columnas.Length; i++)
            {
                columnas[i] = new Columna(TipoDeclarado(esquema.Rows[i]));
                // UserType 0 and flags 0x0001 mark every column as nullable, even one declared NOT
                // NULL; SQL Server sets the nullable flag only on columns that allow nulls.
                r.Bytes(0, 0, 0, 0, 0x01, 0x00);
                columnas[i].Metadatos(r);
                r.BVarchar(rd.GetName(i));
            }
            long filas = 0;
            while (rd.Read())
            {
                r.Bytes(0xD1);
                for (int i = 0; i < columnas.Length; i++)
                    columnas[i].Escribir(r, rd.IsDBNull(i) ? null : rd.GetValue(i));
                filas++;
            }
            return filas;
        }

        /// <summary>The column's type as the schema declares it, with its length, precision and scale.</summary>
        string TipoDeclarado(DataRow columna)
        {
            string tabla = columna["BaseTableName"] as string;
            if (!string.IsNullOrEmpty(tabla))
            {
                using (SqliteCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = "SELECT type FROM pragma_table_info(@tabla) WHERE name = @columna";
                    cmd.Parameters.AddWithValue("@tabla", tabla);
                    cmd.Parameters.AddWithValue("@columna", columna["BaseColumnName"]);
                    object tipo = cmd.ExecuteScalar();
                    if (tipo != null) return (string)tipo;
                }
            }
            return columna["DataTypeName"] as string ?? "";
        }
    }

    /// <summary>How one result column is described and written on the wire.</summary>
    class Columna
    {
        readonly byte tipo;
        readonly int largo;
        readonly byte precision, escala;

        public Columna(string declarado)
        {
            string t = declarado.ToUpperInvariant();
            Match m = Regex.Match(t, @"\((\d+)\s*(?:,\s*(\d+))?\)");
            if (t.StartsWith("BIT")) { tipo = 0x68; largo = 1; }
            else if (t.StartsWith("SMALLINT")) { tipo = 0x26; largo = 2; }
            else if (t.StartsWith("BIGINT")) { tipo = 0x26; largo = 8; }
            else if (t.Contains("INT")) { tipo = 0x26; largo = 4; }
            else if (t.StartsWith("DECIMAL") || t.StartsWith("NUMERIC"))
            {
                tipo = 0x6A;
                largo = 17;
                precision = (byte)(m.Success ? int.Parse(m.Groups[1].Value) : 18);
                escala = (byte)(m.Success && m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0);
            }
            else if (t.StartsWith("REAL") || t.StartsWith("FLOAT") || t.StartsWith("DOUBLE")) { tipo = 0x6D; largo = 8; }
            else { tipo = 0xE7; largo = t.Contains("CHAR") && m.Success ? int.Parse(m.Groups[1].Value) * 2 : 0xFFFF; }
        }

        public void Metadatos(Respuesta r)
        {
            r.Bytes(tipo);
            if (tipo == 0xE7)
            {
                r.UShort(largo);
                r.Bytes(0x09, 0x04, 0xD0, 0x00, 0x34);
            }
            else r.Bytes((byte)largo);
            if (tipo == 0x6A) r.Bytes(precision, escala);
        }

        public void Escribir(Respuesta r, object v)
        {
            if (tipo == 0xE7)
            {
                byte[] b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                if (largo != 0xFFFF)
                {
                    if (b == null) { r.UShort(0xFFFF); return; }
                    r.UShort(Math.Min(b.Length, largo));
                    r.Bytes(b, Math.Min(b.Length, largo));
                    return;
                }
                if (b == null) { r.Long(-1); return; }
                r.Long(b.Length);
                if (b.Length > 0) { r.Int(b.Length); r.Bytes(b); }
                r.Int(0);
                return;
            }
            if (v == null) { r.Bytes(0); return; }
            r.Bytes((byte)largo);
            if (tipo == 0x68) r.Bytes((byte)(Convert.ToBoolean(v) ? 1 : 0));
            else if (tipo == 0x6D) r.Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
            else if (tipo == 0x26) r.Bytes(BitConverter.GetBytes(Convert.ToInt64(v)), largo);
            else
            {
                decimal d = Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture), escala, MidpointRounding.AwayFromZero);
                decimal entero = Math.Abs(d);
                for (int i = 0; i < escala; i++) entero *= 10;
                int[] bits = decimal.GetBits(decimal.Truncate(entero));
                r.Bytes((byte)(d < 0 ? 0 : 1));
                for (int i = 0; i < 3; i++) r.Int(bits[i]);
                r.Int(0);
            }
        }
    }

    /// <summary>The token stream of one answer.</summary>
    class Respuesta
    {
        readonly MemoryStream datos = new MemoryStream();

        public byte[] Datos() { return datos.ToArray(); }
        public void Bytes(params byte[] b) { datos.Write(b, 0, b.Length); }
        public void Bytes(byte[] b, int n) { datos.Write(b, 0, n); }
        public void UShort(int v) { Bytes((byte)v, (byte)(v >> 8)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void Long(long v) { Bytes(BitConverter.GetBytes(v)); }

        public void BVarchar(string s)
        {
            Bytes((byte)s.Length);
            Bytes(Encoding.Unicode.GetBytes(s));
        }

        public void EnvChange(byte tipo, string nuevo, string anterior)
        {
            Bytes(0xE3);
            UShort(3 + 2 * (nuevo.Length + anterior.Length));
            Bytes(tipo);
            BVarchar(nuevo);
            BVarchar(anterior);
        }

        public void Done(byte token, int estado, long filas)
        {
            Bytes(token);
            UShort(estado);
            UShort(0);
            Long(filas);
        }

        public void Error(string mensaje)
        {
            byte[] texto = Encoding.Unicode.GetBytes(mensaje);
            byte[] servidor = Encoding.Unicode.GetBytes("SQLEXPRESS");
            Bytes(0xAA);
            UShort(4 + 1 + 1 + 2 + texto.Length + 1 + servidor.Length + 1 + 4);
            Int(50000);
            Bytes(1, 16);
            UShort(mensaje.Length);
            Bytes(texto);
            Bytes((byte)"SQLEXPRESS".Length);
            Bytes(servidor);
            Bytes(0);
            Int(1);
        }
    }
}
