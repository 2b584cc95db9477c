/*
 * Stores the collection vehicles in the MySQL table vozidla, one row per vehicle, and
 * single-vehicle reads, updates and deletes find the row by its name. Each method opens its own
 * connection, runs one parameterized command and closes the connection in finally, even when it
 * returns from inside try. Reading methods rebuild Vozidlo objects column by column: the type name
 * is turned back into a TypVozidla through SpravaTypuVozidel, and the stored colour text goes
 * through BarvaZNazvu. PridejVozidlo reports failure as false, while the other methods let
 * MySqlException reach the caller.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Drawing;
using System.Data;
using MySql.Data.Types;

namespace DiplomovaPrace
{
    public class SpravaVozidelDB : ISpravaVozidel
    {
        /// <summary>
        /// Used to open a fresh connection in every method; no connection is held between calls.
        /// </summary>
        private string connectionString;

        // ctor
        public SpravaVozidelDB()
        {
            // Parameterless construction falls back to this fixed connection string.
            connectionString = "Data Source = server; Database = 'DiplomovaPrace'; Uid ='appuser'; Pwd = 'PASSWORD_PLACEHOLDER';";
        }
        //  ctor
        public SpravaVozidelDB(string connectionString)
        {
            this.connectionString = connectionString;
        }



        /// <summary>
        /// Reads a colour stored as Color.Name: a known colour by its name, any other colour by the
        /// hex ARGB text that Name gives for it.
        /// </summary>
        public static Color BarvaZNazvu(string nazev)
        {
            // Example: a colour made by FromArgb(255, 10, 20, 30) has Name "ff0a141e"; FromName
            // gives an unknown colour, TryParse reads the hex as the int -16116706, and FromArgb
            // returns the original colour. A name such as "Red" is known and is returned as is.
            Color barva = Color.FromName(nazev);
            int argb;
            if (!barva.IsKnownColor && int.TryParse(nazev, System.Globalization.NumberStyles.HexNumber, null, out argb))
                return Color.FromArgb(argb);
            return barva;
        }

        // pridani vozidla
        public bool PridejVozidlo(IVozidlo vozidlo)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            // No column list is given, so the values must follow the table's column order: name,
            // type, x, y, colour, active.
            itemCommand = new MySqlCommand("INSERT INTO vozidla VALUES (@nazev,@typVozu,@x,@y,@barva,@aktivni)", conn);
            // Parameters are bound by name, so the order they are added in below does not matter;
            // 40 and 20 are the declared sizes of the name and type text.
            itemCommand.Parameters.Add(new MySqlParameter("@nazev", MySqlDbType.VarString, 40));
            itemCommand.Parameters["@nazev"].Value = vozidlo.Nazev;
            itemCommand.Parameters.Add(new MySqlParameter("@typVozu", MySqlDbType.VarString, 20));
            itemCommand.Parameters["@typVozu"].Value = vozidlo.TypVozu.Nazev;
            itemCommand.Parameters.Add(new MySqlParameter("@x", MySqlDbType.Double));
            itemCommand.Parameters["@x"].Value = vozidlo.X;
            itemCommand.Parameters.Add(new MySqlParameter("@y", MySqlDbType.Double));
            itemCommand.Parameters["@y"].Value = vozidlo.Y;
            itemCommand.Parameters.Add(new MySqlParameter("@aktivni", MySqlDbType.Bit));
            itemCommand.Parameters["@aktivni"].Value = vozidlo.Aktivni;
            itemCommand.Parameters.Add(new MySqlParameter("@barva", MySqlDbType.VarString, 20));
            // The colour is stored by name and read back with BarvaZNazvu, which also turns the hex
            // ARGB name of a colour without a name back into the same colour.
            itemCommand.Parameters["@barva"].Value = vozidlo.Barva.Name;

            try
            {
                conn.Open();
                itemCommand.ExecuteNonQuery();
                return true;
            }
            catch
            {
                // Any failure, such as an unreachable server or a rejected row, is swallowed and
                // shows up only as false.
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        // vymazani vozidla
        public void OdeberVozidlo(IVozidlo vozidlo)
        {
            // Deletes by name only, so the row with that name goes whatever the other fields of
            // vozidlo hold.
            OdeberVozidlo(vozidlo.Nazev);
        }

        public void OdeberVozidlo(string nazev)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            itemCommand = new MySqlCommand("DELETE FROM vozidla WHERE nazev = @nazev", conn);
            itemCommand.Parameters.Add(new MySqlParameter("@nazev", MySqlDbType.VarString, 40));
            itemCommand.Parameters["@nazev"].Value = nazev;

            try
            {
                conn.Open();
                // A name with no row deletes nothing and raises no error.
                itemCommand.ExecuteNonQuery();
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
        }

        public IVozidlo DejVozidlo(string nazev, SpravaTypuVozidel spravaTypuVozidel)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;            

            conn = new MySqlConnection(connectionString);

            itemCommand = new MySqlCommand("SELECT * FROM vozidla WHERE nazev = @nazev", conn);
            itemCommand.Parameters.Add(new MySqlParameter("@nazev", MySqlDbType.VarString, 40));
            itemCommand.Parameters["@nazev"].Value = nazev;

            try
            {
                conn.Open();
                // SingleRow asks for at most one row; if several rows share the name, only the
                // first one returned is used.
                MySqlDataReader reader = itemCommand.ExecuteReader(CommandBehavior.SingleRow);

                // Returns null when no vehicle has that name; finally still closes the connection.
                if (!reader.HasRows)
                    return null;

                reader.Read();
                // Columns are unboxed with direct casts, so x and y must come back as double,
                // aktivni as bool and the text columns as string, or an InvalidCastException is
                // thrown; that is not a MySqlException and passes the catch untouched.
                return new Vozidlo((string)reader["nazev"], spravaTypuVozidel.DejTypVozidla((string)reader["typVozu"]))
                { X = (double)reader["x"], Y = (double)reader["y"], Barva = BarvaZNazvu((string)reader["barva"]), Aktivni = (bool)reader["aktivni"] };
                
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
        }

        public List<IVozidlo> DejVozidla(TypVozidla typVozu)
        { 
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            itemCommand = new MySqlCommand("SELECT * FROM vozidla  WHERE typVozu = @typVozu ", conn);

            //pridani parametru
            itemCommand.Parameters.Add(new MySqlParameter("@typVozu", MySqlDbType.VarString, 20));
            // Filters by the type's name, the same text PridejVozidlo and UpravVozidlo store in
            // typVozu.
            itemCommand.Parameters["@typVozu"].Value = typVozu.Nazev;

            List<IVozidlo> vozidla = new List<IVozidlo>();

            try
            {
                conn.Open();
                MySqlDataReader reader = itemCommand.ExecuteReader();

                // With no matching rows the result is null rather than an empty list, so callers
                // must check for null before use.
                if (!reader.HasRows)
                    return null;

                while (reader.Read())
                {
                    // Each vehicle gets the typVozu object passed in instead of a lookup, since
                    // every row here carries that type's name.
                    Vozidlo vozidlo = new Vozidlo((string)reader["nazev"], typVozu);
                    vozidlo.X = (double)reader["x"];
                    vozidlo.Y = (double)reader["y"];
                    vozidlo.Barva = BarvaZNazvu((string)reader["barva"]);
                    vozidlo.Aktivni = (bool)reader["aktivni"];
                    vozidla.Add(vozidlo);
                }
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
            return vozidla;
        }

        public List<IVozidlo> DejAktivniVozidla(SpravaTypuVozidel spravaTypuVozidel)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            // Selects rows whose aktivni column is 1, the value NastavAktivni writes for true.
            itemCommand = new MySqlCommand("SELECT * FROM vozidla WHERE aktivni = '1'", conn);

            List<IVozidlo> vozidla = new List<IVozidlo>();

            try
            {
                conn.Open();
                MySqlDataReader reader = itemCommand.ExecuteReader();

                if (!reader.HasRows)
                    return null;

                while (reader.Read())
                {
                    // The type object comes from DejTypVozidla for the name stored in each row.
                    Vozidlo vozidlo = new Vozidlo((string)reader["nazev"], spravaTypuVozidel.DejTypVozidla((string)reader["typVozu"]));
                    vozidlo.X = (double)reader["x"];
                    vozidlo.Y = (double)reader["y"];
                    vozidlo.Barva = BarvaZNazvu((string)reader["barva"]);
                    vozidlo.Aktivni = (bool)reader["aktivni"];
                    vozidla.Add(vozidlo);
                }
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
            return vozidla;
        }

        public void NastavAktivni(string nazevVozidla, bool aktivni)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            itemCommand = new MySqlCommand("UPDATE vozidla SET aktivni = @aktivni WHERE nazev = @nazev", conn);
            itemCommand.Parameters.Add(new MySqlParameter("@nazev", MySqlDbType.VarString, 40));
            itemCommand.Parameters["@nazev"].Value = nazevVozidla;
            itemCommand.Parameters.Add(new MySqlParameter("@aktivni", MySqlDbType.Bit));            
            // The flag is sent as 1 or 0, matching the aktivni = '1' filter in DejAktivniVozidla.
            itemCommand.Parameters["@aktivni"].Value = aktivni ? 1 : 0;
            
            try
            {
                conn.Open();
                itemCommand.ExecuteNonQuery();
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
        }

        public List<IVozidlo> DejVozidla(SpravaTypuVozidel spravaTypuVozidel)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            // Reads every row regardless of the active flag; DejAktivniVozidla is the filtered
            // form.
            itemCommand = new MySqlCommand("SELECT * FROM vozidla", conn);
            List<IVozidlo> vozidla = new List<IVozidlo>();

            try
            {
                conn.Open();
                MySqlDataReader reader = itemCommand.ExecuteReader();

                // Same rule as the other list reads: no rows gives null, not an empty list.
                if (!reader.HasRows)
                    return null;

                while (reader.Read())
                {
                    Vozidlo vozidlo = new Vozidlo((string)reader["nazev"], spravaTypuVozidel.DejTypVozidla((string)reader["typVozu"]));
                    vozidlo.X = (double)reader["x"];
                    vozidlo.Y = (double)reader["y"];
                    vozidlo.Barva = BarvaZNazvu((string)reader["barva"]);
                    vozidlo.Aktivni = (bool)reader["aktivni"];
                    vozidla.Add(vozidlo);
                }
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
            return vozidla;
        }


        public void UpravVozidlo(IVozidlo vozidlo)
        {
            MySqlConnection conn;
            MySqlCommand itemCommand;

            conn = new MySqlConnection(connectionString);

            // upravime zaznam v tabulce vozidel            
            itemCommand = new MySqlCommand("UPDATE vozidla SET typVozu = @typVozu,x = @x,y = @y,barva = @barva,aktivni = @aktivni WHERE nazev = @nazev", conn);
            // The name is the key in the WHERE clause and is never itself updated, so renaming a
            // vehicle takes a delete and an insert; if no row has that name the update changes
            // nothing and reports no error.
            itemCommand.Parameters.Add(new MySqlParameter("@nazev", MySqlDbType.VarString, 40));
            itemCommand.Parameters["@nazev"].Value = vozidlo.Nazev;
            itemCommand.Parameters.Add(new MySqlParameter("@typVozu", MySqlDbType.VarString, 20));
            itemCommand.Parameters["@typVozu"].Value = vozidlo.TypVozu.Nazev;
            itemCommand.Parameters.Add(new MySqlParameter("@x", MySqlDbType.Double));
            itemCommand.Parameters["@x"].Value = vozidlo.X;
            itemCommand.Parameters.Add(new MySqlParameter("@y", MySqlDbType.Double));
            itemCommand.Parameters["@y"].Value = vozidlo.Y;
            itemCommand.Parameters.Add(new MySqlParameter("@aktivni", MySqlDbType.Bit));
            itemCommand.Parameters["@aktivni"].Value = vozidlo.Aktivni;
            itemCommand.Parameters.Add(new MySqlParameter("@barva", MySqlDbType.VarString, 20));
            // Written the same way as in PridejVozidlo, so BarvaZNazvu can read it back.
            itemCommand.Parameters["@barva"].Value = vozidlo.Barva.Name;
            

            try
            {
                conn.Open();                
                itemCommand.ExecuteNonQuery();
            }
            catch (MySqlException mySqlEx)
            {
                throw mySqlEx;
            }
            finally
            {
                conn.Close();
            }
        }

        public int PocetVozidel
        {
            get 
            {
                MySqlConnection conn;
                MySqlCommand itemCommand;
                int itemCount;

                conn = new MySqlConnection(connectionString);

                itemCommand = new MySqlCommand("SELECT COUNT(*) FROM vozidla", conn);

                try
                {
                    conn.Open();
                    // COUNT(*) comes back boxed as a 64-bit long, so it has to be unboxed as long
                    // before narrowing to int; unboxing straight to int would throw.
                    itemCount = (int)(long)itemCommand.ExecuteScalar();
                }
                catch (MySqlException mySqlEx)
                {
                    throw mySqlEx;
                }
                finally
                {
                    conn.Close();
                }
                return itemCount;
                
            }
        }
    }
}
