/*
 * Box types stored in one byte, numbered 1 to 7.
 */
namespace Seym
{
    public enum KutuTurleri : byte
    {
        /// <summary>
        /// No member is zero, so a default value matches no name.
        /// </summary>
        Turuncu = 1,
        Yesil = 2,
        AcikMavi = 3,
        Sari = 4,
        Kirmizi = 5,
        Mor = 6,
        Kahverengi = 7
    }
}
