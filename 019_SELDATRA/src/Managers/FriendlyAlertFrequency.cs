/*
 * Names French alert frequencies, each backed by an integer interval from 30 up to 1440.
 */
namespace SELDATRA.Managers
{
    public enum FriendlyAlertFrequency : int
    {
        Fréquentes = 30,
        Rapprochés = 60,
        Normales = 120,
        BiJournalières = 240,
        Journalières = 1440
    }
}
