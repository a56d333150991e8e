-- Schema of escandallo.mdf, read by the SQL Server stand-in (stubs/SqlServer) when it creates the
-- database. Text compares without regard to case, as SQL Server's default collation does.
CREATE TABLE Table1 (Producto NVARCHAR(120) COLLATE NOCASE, Medidas NVARCHAR(50) COLLATE NOCASE, Precio DECIMAL(18,4));
CREATE TABLE Table2 (Id INTEGER PRIMARY KEY AUTOINCREMENT, Plato NVARCHAR(120) COLLATE NOCASE, Ingredientes NTEXT COLLATE NOCASE,
  Tanto BIT, Multiplicar BIT, TantoValor DECIMAL(18,4), MultiplicarValor DECIMAL(18,4), Raciones DECIMAL(18,4),
  Material NVARCHAR(120) COLLATE NOCASE);
CREATE TABLE Table3 (Materiales NVARCHAR(120) COLLATE NOCASE);
CREATE TABLE Table4 (Id INT, Cantidades DECIMAL(18,4), Medidas NVARCHAR(50) COLLATE NOCASE, Ingrediente NVARCHAR(120) COLLATE NOCASE);
CREATE TABLE Table5 (Id INT, Elaboracion NTEXT COLLATE NOCASE, Primavera BIT, Verano BIT, Otoño BIT, Invierno BIT);
CREATE TABLE Table7 (Id INT, Proveedores NTEXT COLLATE NOCASE);
