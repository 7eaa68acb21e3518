/*
 * Shared helpers for tile backgrounds and the ranking file. TurArkaplani picks a solid colour for
 * the default theme, or loads a theme image for each Tur and falls back to the solid colour when
 * the image cannot be read. The file properties build a path under the user's roaming
 * application-data folder, creating the folder and an empty ranking document on demand.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace Seym
{
    public static class Yardimci
    {
        private static Brush[] Fircalar = new Brush[Properties.Settings.Default.RenkSayisi + 1];

        public static Brush TurArkaplani(byte tur, bool duzRenk = false)
        {
            // With the default theme, or when duzRenk is requested, no image is loaded.
            if (Properties.Settings.Default.SeciliTema == "varsayilan" || duzRenk)
                return DuzRenk(tur);
            else
            {
                // The image is looked up in the selected theme's folder under the numeric Tur; for
                // example, Tur 3 loads 3.png.
                var adres = new Uri(string.Format(@"pack://application:,,,/Seym;component/Resimler/temalar/{0}/{1}.png", Properties.Settings.Default.SeciliTema, tur), UriKind.Absolute);
                var kaynak = new BitmapImage();
                kaynak.BeginInit();
                kaynak.UriSource = adres;
                try
                {
                    // Loading happens in EndInit. An IOException there, such as from a missing
                    // image, falls back to the solid colour.
                    kaynak.EndInit();
                }
                catch (IOException)
                {
                    return DuzRenk(tur);
                }
                return new ImageBrush(kaynak);
            }
        }

        private static SolidColorBrush DuzRenk(byte tur)
        {
            // A new brush is made on each call; a Tur with no matching case leaves the brush at
            // its default colour.
            var firca = new SolidColorBrush();
            switch ((KutuTurleri)tur)
            {
                case KutuTurleri.Turuncu:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FFFF8833");
                    break;
                case KutuTurleri.Yesil:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FF267F00");
                    break;
                case KutuTurleri.AcikMavi:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FF7FC9FF");
                    break;
                case KutuTurleri.Sari:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FFF7CE00");
                    break;
                case KutuTurleri.Kirmizi:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FFFF3F35");
                    break;
                case KutuTurleri.Mor:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FF8056FF");
                    break;
                case KutuTurleri.Kahverengi:
                    firca.Color = (Color)ColorConverter.ConvertFromString("#FFA02626");
                    break;

            }
            return firca;
        }

        public static XElement SiralamaDosyasi
        {
            get
            {
                // A missing file is first created with an empty siralamalar root so the load below
                // has a document to read. The file is read from disk on every access.
                if (!File.Exists(SiralamaDosyasiYolu))
                {
                    var dosya = new XDocument(
                        new XDeclaration("1.0", "utf-8", "yes"),
                        new XElement("siralamalar"));
                    dosya.Save(SiralamaDosyasiYolu);
                }

                return XElement.Load(SiralamaDosyasiYolu);
            }
        }

        public static string SiralamaDosyasiYolu
        {
            get
            {
                // The file sits directly inside Klasor, so reading this property also creates that
                // folder if needed.
                return string.Format(@"{0}\siralamalar.xml", Klasor);
            }
        }

        public static string Klasor
        {
            get
            {
                var yol = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var klasor = Path.Combine(yol, "Seym");
                // The folder is created on the first read that finds it missing, so any path built
                // from it has an existing parent.
                if (!Directory.Exists(klasor))
                    Directory.CreateDirectory(klasor);
                return klasor;
            }
        }
    }
}
