/*
 * Holds one compile-time string constant; const values are copied into referencing assemblies at
 * build time.
 */
namespace TELDARA.ENCRYPT
{
    public static class EncryptKey
    {
        public const string PrivateKey = "KEY_HERE";
    }
}
