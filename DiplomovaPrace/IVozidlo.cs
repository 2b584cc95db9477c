using System.Drawing;
using System.Windows.Forms;

namespace DiplomovaPrace
{
    // interface reprezentujici pracovní vozidlo pro svoz odpadu
    public interface IVozidlo
    {
        string Nazev
        {
            get;
            set;
        }

        TypVozidla TypVozu // typ vozidla
        {
            get;
            set;
        }

        /// <summary>
        /// X and Y are the base position the route starts from. They are stored as Double in the
        /// database.
        /// </summary>
        double X // souradnice sídla vozidla
        {
            get;
            set;
        }

        double Y // souradnice sídla vozidla
        {
            get;
            set;
        }

        Color Barva // barva vozidla
        {
            get;
            set;
        }

        bool Aktivni // stav vozidla
        {
            get;
            set;
        }

        /// <summary>
        /// Not stored in the database. It holds only for the current route planning.
        /// </summary>
        bool Prirazeno // urcuje jestli ketre vozidlo je prirazeno v nejake trase
        {
            get;
            set;
        }
    }
}
