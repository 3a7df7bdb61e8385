/*
 * Four version numbers, set once by the constructor and read-only after; ServiceBroker fills them
 * from the program assembly's version.
 */
namespace Mileria.ZALDETIX.AppEnvironment.Managed
{
    internal class Version
    {
        public Version(int major, int minor, int build, int division)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Division = division;
        }

        public int Major { get; }
        public int Minor { get; }
        public int Build { get; }
        public int Division { get; }
    }
}
