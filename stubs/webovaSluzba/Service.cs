// Stand-in for the generated proxy of the vehicle web service (web reference "webovaSluzba":
// the client class Service and its record VozidloDB). The service itself is not part of the
// code and cannot be had, so this class does the service's work in the program's own process:
// it keeps the vehicles in the MariaDB/MySQL table vozidla, the same table and columns that
// DiplomovaPrace.SpravaVozidelDB uses (schema: DiplomovaPrace/sql/vozidla.sql), reached with
// the program's setting System.Properties.Settings.Default.dpConnectionString.
// It has only the members SpravaVozidelDB2 calls. As a remote call would, every failure
// (database not reachable, a duplicate name, ...) is thrown to the caller; nothing is swallowed.
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace System.webovaSluzba
{
    /// <summary>
    /// Zaznam vozidla, jak ho prenasi webova sluzba: typ vozidla jako jeho nazev, barva jako nazev barvy.
    /// </summary>
    public class VozidloDB
    {
        /// <summary>Nazev vozidla, klic v tabulce vozidla.</summary>
        public string Nazev { get; set; }

        /// <summary>Nazev typu vozidla.</summary>
        public string TypVozu { get; set; }

        /// <summary>Zemepisna sirka polohy vozidla (WGS84, stupne).</summary>
        public double X { get; set; }

        /// <summary>Zemepisna delka polohy vozidla (WGS84, stupne).</summary>
        public double Y { get; set; }

        /// <summary>Nazev barvy vozidla (Color.Name).</summary>
        public string Barva { get; set; }

        /// <summary>Zda je vozidlo aktivni (sledovane na mape).</summary>
        public bool Aktivni { get; set; }

        /// <summary>
        /// Prirazeni do trasy. Plati jen pro prave planovane trasy, proto se neuklada
        /// (tabulka nema takovy sloupec) a nactena vozidla ho maji false.
        /// </summary>
        public bool Prirazeno { get; set; }
    }

    /// <summary>
    /// Webova sluzba pro spravu vozidel. Vozidla uklada do tabulky vozidla databaze z nastaveni
    /// dpConnectionString; kazde volani otevira vlastni spojeni.
    /// </summary>
    public class Service
    {
        // Poradi sloupcu odpovida tabulce: nazev, typVozu, x, y, barva, aktivni.
        private const string Sloupce = "nazev, typVozu, x, y, barva, aktivni";

        private readonly string connectionString;

        /// <summary>
        /// Vytvori sluzbu nad databazi z nastaveni programu dpConnectionString.
        /// </summary>
        public Service()
        {
            this.connectionString = global::System.Properties.Settings.Default.dpConnectionString;
        }

        /// <summary>
        /// Prida vozidlo. Vozidlo se stejnym nazvem uz v tabulce byt nesmi: pak vyhodi vyjimku.
        /// </summary>
        /// <param name="vozidlo">Pridavane vozidlo.</param>
        public void PridejVozidlo(VozidloDB vozidlo)
        {
            Proved("INSERT INTO vozidla (" + Sloupce + ") VALUES (@nazev, @typVozu, @x, @y, @barva, @aktivni)",
                ParametryVozidla(vozidlo));
        }

        /// <summary>
        /// Odstrani vozidlo podle nazvu; neznamy nazev nic neodstrani.
        /// </summary>
        /// <param name="nazev">Nazev vozidla.</param>
        public void OdeberVozidlo(string nazev)
        {
            Proved("DELETE FROM vozidla WHERE nazev = @nazev", new MySqlParameter("@nazev", nazev));
        }

        /// <summary>
        /// Vrati vozidlo podle nazvu.
        /// </summary>
        /// <param name="nazev">Nazev vozidla.</param>
        /// <returns>Vozidlo, nebo null, kdyz takove neni.</returns>
        public VozidloDB DejVozidlo(string nazev)
        {
            VozidloDB[] vozidla = Nacti("SELECT " + Sloupce + " FROM vozidla WHERE nazev = @nazev",
                new MySqlParameter("@nazev", nazev));
            return vozidla.Length == 0 ? null : vozidla[0];
        }

        /// <summary>
        /// Vrati vozidla daneho typu, serazena podle nazvu.
        /// </summary>
        /// <param name="typVozu">Nazev typu vozidla.</param>
        /// <returns>Vozidla; prazdne pole, kdyz zadne neni.</returns>
        public VozidloDB[] DejVozidlaTyp(string typVozu)
        {
            return Nacti("SELECT " + Sloupce + " FROM vozidla WHERE typVozu = @typVozu ORDER BY nazev",
                new MySqlParameter("@typVozu", typVozu));
        }

        /// <summary>
        /// Vrati aktivni vozidla, serazena podle nazvu.
        /// </summary>
        /// <returns>Vozidla; prazdne pole, kdyz zadne neni.</returns>
        public VozidloDB[] DejAktivniVozidla()
        {
            return Nacti("SELECT " + Sloupce + " FROM vozidla WHERE aktivni ORDER BY nazev");
        }

        /// <summary>
        /// Nastavi aktivitu vozidla; neznamy nazev nic nezmeni.
        /// </summary>
        /// <param name="nazevVozidla">Nazev vozidla.</param>
        /// <param name="aktivni">Aktivita.</param>
        public void NastavAktivni(string nazevVozidla, bool aktivni)
        {
            Proved("UPDATE vozidla SET aktivni = @aktivni WHERE nazev = @nazev",
                new MySqlParameter("@aktivni", aktivni), new MySqlParameter("@nazev", nazevVozidla));
        }

        /// <summary>
        /// Vrati vsechna vozidla, serazena podle nazvu, takze kazde volani je vrati ve stejnem poradi.
        /// </summary>
        /// <returns>Vozidla; prazdne pole, kdyz zadne neni.</returns>
        public VozidloDB[] DejVozidla()
        {
            return Nacti("SELECT " + Sloupce + " FROM vozidla ORDER BY nazev");
        }

        /// <summary>
        /// Prepise ulozene udaje vozidla se stejnym nazvem; neznamy nazev nic nezmeni.
        /// </summary>
        /// <param name="vozidlo">Upravene vozidlo.</param>
        public void UpravVozidlo(VozidloDB vozidlo)
        {
            Proved("UPDATE vozidla SET typVozu = @typVozu, x = @x, y = @y, barva = @barva, aktivni = @aktivni WHERE nazev = @nazev",
                ParametryVozidla(vozidlo));
        }

        /// <summary>
        /// Vrati pocet vozidel.
        /// </summary>
        public int PocetVozidel()
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand prikaz = new MySqlCommand("SELECT COUNT(*) FROM vozidla", conn))
            {
                conn.Open();
                return Convert.ToInt32(prikaz.ExecuteScalar());
            }
        }

        private static MySqlParameter[] ParametryVozidla(VozidloDB vozidlo)
        {
            return new MySqlParameter[]
            {
                new MySqlParameter("@nazev", vozidlo.Nazev),
                new MySqlParameter("@typVozu", vozidlo.TypVozu),
                new MySqlParameter("@x", vozidlo.X),
                new MySqlParameter("@y", vozidlo.Y),
                new MySqlParameter("@barva", vozidlo.Barva),
                new MySqlParameter("@aktivni", vozidlo.Aktivni)
            };
        }

        // Provede prikaz, ktery nic nevraci.
        private void Proved(string sql, params MySqlParameter[] parametry)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand prikaz = new MySqlCommand(sql, conn))
            {
                prikaz.Parameters.AddRange(parametry);
                conn.Open();
                prikaz.ExecuteNonQuery();
            }
        }

        // Nacte vozidla vybrana dotazem se sloupci v poradi Sloupce.
        private VozidloDB[] Nacti(string sql, params MySqlParameter[] parametry)
        {
            List<VozidloDB> vozidla = new List<VozidloDB>();
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand prikaz = new MySqlCommand(sql, conn))
            {
                prikaz.Parameters.AddRange(parametry);
                conn.Open();
                using (MySqlDataReader reader = prikaz.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        vozidla.Add(new VozidloDB
                        {
                            Nazev = reader.GetString(0),
                            TypVozu = reader.GetString(1),
                            X = reader.GetDouble(2),
                            Y = reader.GetDouble(3),
                            Barva = reader.GetString(4),
                            Aktivni = reader.GetBoolean(5)
                        });
                    }
                }
            }
            return vozidla.ToArray();
        }
    }
}
