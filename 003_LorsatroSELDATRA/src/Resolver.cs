/*
 * Static service locator that forwards every resolution to the one ComponentManager set by
 * Initialize; until then IsInitialized is false and Resolve has nothing to forward to, so callers
 * check IsInitialized or initialize first.
 */
namespace Lorsatro.SELDATRA
{
    public static class Resolver
    {
        private static ComponentManager InnerResolver;

        public static bool IsInitialized
        {
            get { return (InnerResolver != null); }
        }

        public static void Initialize(ComponentManager resolver)
        {
            InnerResolver = resolver;
        }

        public static T Resolve<T>() where T : class
        {
            return InnerResolver.Resolve<T>();
        }

        public static T Resolve<T>(params object[] args) where T : class
        {
            return InnerResolver.Resolve<T>(args);
        }
    }
}
