/*
 * Wraps the token passthrough settings, created up front so they start disabled with no allowed
 * hosts.
 */
namespace AlraNex.Settings
{
    public class Authentication
    {
        private TokenPassthrough tokenPassthrough = new TokenPassthrough();
        public TokenPassthrough TokenPassthrough { get => tokenPassthrough; set => tokenPassthrough = value; }
    }
}
