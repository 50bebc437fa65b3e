/*
 * Compile-time constants for the product name, version and identity, plus a payload size and three
 * 64-character hex hash strings.
 */
namespace OrbitSetup
{
    internal static class Metadata
    {
        public const string Version = "0.10.45";
        public const string Product = "Orbit";
        public const string Identity = "studio.orbit.app";
        /// <summary>
        /// Constants are copied into calling code when it is compiled.
        /// </summary>
        public const long PayloadSize = 121906378L;
        public const string PayloadHash = "7a82270067152f5b1886ab49b8343c7625f39cb8aa8178c61d5e01b443e152eb";
        public const string ExeHash = "07f53e55aaa6d92cb69127d13bd1863938fc77cb1f585ebdc24f16e011a2e423";
        public const string AsarHash = "247b50d1a890ada82df1f6f24c9a4564ca8876dcc4936c2ff2edaf149e3bb6de";
    }
}
