using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zobrazeni;

namespace formulare.Tests
{
    public class MapaTesty
    {
        [Fact]
        public void Start_OknoUkazeMapuUlicASouradniceWgs84()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                PictureBox mapa = Prostredi.Pole<PictureBox>(okno, "pbMap");

                Assert.NotNull(mapa.Image);
                Vykresleni vykresleni = Prostredi.Pole<Vykresleni>(okno, "vykresleni");
                // ulice a jejich popisky
                Assert.Contains(vykresleni.Mapa.Layers, v => v.LayerName == "ulice");
                Assert.Contains(vykresleni.Mapa.Layers, v => v.LayerName == "ulicepopisek");

                Prostredi.Vyvolej(okno, "pbMap_MouseMove", mapa, new MouseEventArgs(MouseButtons.None, 0, mapa.Width / 2, mapa.Height / 2, 0));

                string text = Prostredi.Pole<ToolStripStatusLabel>(okno, "tSSLsouradnice").Text;
                Assert.StartsWith("50°", text);
                Assert.Contains("N  14°", text);
            }
        }
    }
}
