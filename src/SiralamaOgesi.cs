/*
 * Holds one ranking entry and records new ones. YeniSiralama rebuilds the ranking XML from the
 * existing siralama elements plus a new one, writes the result over the file, and returns a
 * matching object.
 */
using System;
using System.Xml.Linq;

namespace Seym
{
    public class SiralamaOgesi
    {
        public int Sira
        {
            get;
            set;
        }

        public string Ad
        {
            get;
            set;
        }

        public int Puan
        {
            get;
            set;
        }

        public int KalanKutu
        {
            get;
            set;
        }

        public DateTime Tarih
        {
            get;
            set;
        }

        public byte Boyut
        {
            get;
            set;
        }

        public int Kombo
        {
            get;
            set;
        }

        public byte RenkSayisi
        {
            get;
            set;
        }

        public static SiralamaOgesi YeniSiralama(string ad, byte boyut, int puan, int kalan, int kombo, byte renkSayisi)
        {
            // The whole document is rebuilt and saved, so the file ends up with every earlier
            // entry followed by the new one.
            var xmlBelge = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("siralamalar",
                    Yardimci.SiralamaDosyasi.Elements("siralama"),
                    new XElement("siralama",
                        new XAttribute("boyut", boyut),
                        new XAttribute("renk", renkSayisi),

                        new XElement("ad", ad),
                        new XElement("puan", puan),
                        new XElement("tarih", DateTime.Now.ToString("g")),
                        new XElement("kalan", kalan),
                        new XElement("kombo", kombo)

                        )));
            // The file stores the date as text in the culture-dependent short "g" format, while
            // the returned object keeps a DateTime; the two reads of DateTime.Now can differ
            // slightly.
            xmlBelge.Save(Yardimci.SiralamaDosyasiYolu);
            // Sira is not set here and stays at 0.
            return new SiralamaOgesi()
            {
                Ad = ad,
                Boyut = boyut,
                Puan = puan,
                KalanKutu = kalan,
                Tarih = DateTime.Now,
                Kombo = kombo,
                RenkSayisi = renkSayisi
            };
        }
    }
}
