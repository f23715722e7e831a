namespace Trc.Crypto
{
    /// <summary>
    /// Key data that HybridService callers pass in, split into tokens.
    /// </summary>
    public static class KeyDataValues26
    {
        public static string token1 => "<RSA_KEY_TOKEN_1>";

        public static string token2 => "<RSA_KEY_TOKEN_2>";

        public static string token3 => "<RSA_KEY_TOKEN_3>";
    }
}
