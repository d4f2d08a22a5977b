/*
 * Static wrapper forwarding a term and right-to-left options to LocalizationManager's translation
 * lookup.
 */
namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get(string Term, bool FixForRTL = false, int maxLineLengthForRTL = 0)
        {
            return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL);
        }
    }
}
