/*
 * Holds a domain, user id, password and an initialisation flag.
 */
namespace Lorsatro.SELDATRA.Detection.Domain
{
    public class Credentials
    {
        public bool IsInitialised { get; set; }

        public string Domain { get; set; }

        public string UserId { get; set; }

        public string Password { get; set; }
    }
}
