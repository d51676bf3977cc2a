// Stand-in for the Aladdin HASP API of a hardware licence dongle (a device; not served by any registry).
// No dongle is present: Login never answers StatusOk, and a file gives no byte.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk,
        HaspNotFound
    }

    public enum HaspFileId
    {
        ReadOnly,
        ReadWrite
    }

    public struct HaspFeature
    {
        public static HaspFeature Default
        {
            get { return new HaspFeature(); }
        }

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature();
        }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.HaspNotFound;
        }

        public void Logout()
        {
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile(null);
        }
    }

    public class HaspFile
    {
        public HaspFile(HaspFile file)
        {
        }

        public int FilePos { get; set; }

        public HaspStatus Read(ref byte value)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus Write(char value)
        {
            return HaspStatus.HaspNotFound;
        }
    }
}
