/*
 * Points the application-data folder at a fresh temporary directory, then checks two things.
 * Reading the score file while it is absent yields an empty siralamalar root and writes that file
 * to disk. Each new score is then appended in call order, with its fields stored as attributes and
 * child elements. The temporary folder is deleted at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Seym.Tests
{
    public class SiralamaDosyasiTests
    {
        [Fact]
        public void EksikDosyaOlusturulurVeHerKayitEklenir()
        {
            // .NET on Linux takes the application-data folder from XDG_CONFIG_HOME.
            // It must exist, or the path falls back to the working directory.
            var klasor = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", klasor);
            Assert.StartsWith(klasor, Yardimci.SiralamaDosyasiYolu);
            Assert.False(File.Exists(Yardimci.SiralamaDosyasiYolu));

            var bos = Yardimci.SiralamaDosyasi;
            Assert.Equal("siralamalar", bos.Name.LocalName);
            Assert.Empty(bos.Elements());
            Assert.True(File.Exists(Yardimci.SiralamaDosyasiYolu));

            // The second argument becomes the boyut attribute and the last becomes the renk
            // attribute, while the middle three become puan, kalan and kombo, as the second call
            // traces: 2, 64, 3, 8, 5.
            SiralamaOgesi.YeniSiralama("Ali", 1, 100, 7, 12, 4);
            SiralamaOgesi.YeniSiralama("Ayşe", 2, 64, 3, 8, 5);

            var kayitlar = XElement.Load(Yardimci.SiralamaDosyasiYolu).Elements("siralama").ToList();
            Assert.Equal(2, kayitlar.Count);
            Assert.Equal("Ali", kayitlar[0].Element("ad").Value);
            var son = kayitlar[1];
            Assert.Equal("2", son.Attribute("boyut").Value);
            Assert.Equal("5", son.Attribute("renk").Value);
            Assert.Equal("Ayşe", son.Element("ad").Value);
            Assert.Equal("64", son.Element("puan").Value);
            Assert.Equal("3", son.Element("kalan").Value);
            Assert.Equal("8", son.Element("kombo").Value);
            Assert.NotEmpty(son.Element("tarih").Value);
            Directory.Delete(klasor, true);
        }
    }
}
