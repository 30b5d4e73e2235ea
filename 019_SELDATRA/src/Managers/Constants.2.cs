/*
 * Holds fixed French text labels, one per kind of operation, as compile-time string constants so
 * that callers share the same literal.
 */
namespace SELDATRA.Managers
{
    public static class Constants
    {
        public const string OPER_SEARCH_NEW_DEALS = "Nouvelles affaires";
        public const string OPER_SEARCH_UPDATED_DEALS = "Affaires modifiées";
        public const string OPER_LOAD_ZALVATRO_MESSAGES = "Messages ZALVATRO";
        public const string OPER_TEST_CONNECTION = "Test connectivité";
        public const string OPER_INIT = "Intialisation";
        public const string OPER_ALERT = "Alertes";
    }
}
