// The hire licence's activation algorithm is not part of these sources: every check here fails closed.
namespace Verification
{
    internal static class LicenseVerifier
    {
        public static int GetHireMinutes()
        {
            return 0;
        }

        public static int GetHireClients()
        {
            return 0;
        }

        // Never "": the stored activation code defaults to "", and an empty result would match it.
        public static string ComputeActivationCode(bool p1, bool p2, bool p3, bool p4)
        {
            return null;
        }
    }
}
