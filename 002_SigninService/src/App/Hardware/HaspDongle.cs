/*
 * Wraps a HASP key so callers can check login, test a feature, and read or write single bytes of
 * the key's files. Every method opens its own session with a new Hasp object, logging in with the
 * code set in the constructor. It does one operation and logs out only when login succeeded, so no
 * session stays open between calls.
 */
using Aladdin.HASP;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace App.Hardware
{
    internal class HaspDongle
    {
        private string vendorCode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HaspStatus GetLoginStatus()
        {
            HaspFeature feature = HaspFeature.Default;
            Hasp hasp = new Hasp(feature);
            // A failed status is passed back to the caller as it is. Logout is only needed after a
            // successful login.
            HaspStatus status = hasp.Login(vendorCode);
            if (status == HaspStatus.StatusOk)
            {
                hasp.Logout();
            }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HaspDongle()
        {
            vendorCode = "PD3K91ghr4Yic3ERQ9h4QFG5FoPwLuhlvH/a+abWBvjHPhN0eHY8ig+I+5u8Uq2Ii79rbTqqsYNeG4j4";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFeatureAvailable(int feature)
        {
            bool result = false;
            // Logs in against the given feature id instead of the default feature, so true means
            // that feature's login succeeded.
            HaspFeature loginfeature = HaspFeature.FromFeature(feature);
            Hasp hasp = new Hasp(loginfeature);
            HaspStatus status = hasp.Login(vendorCode);
            if (status == HaspStatus.StatusOk)
            {
                result = true;
                hasp.Logout();
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLoggedIn()
        {
            bool result = false;
            // Same as comparing GetLoginStatus to StatusOk, which drops the reason for a failure.
            HaspStatus status = GetLoginStatus();
            if (status == HaspStatus.StatusOk)
            {
                result = true;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ReadConfigByte(int pos)
        {
            HaspFeature feature = HaspFeature.Default;
            Hasp hasp = new Hasp(feature);
            // Stays 0 when login fails, so a failed read can't be told apart from a stored zero.
            byte value = 0;
            HaspStatus status = hasp.Login(vendorCode);
            if (status == HaspStatus.StatusOk)
            {
                // Reads from the read-only file, while ReadSecondaryByte and WriteFileChar use the
                // read-write file.
                HaspFile memory = new HaspFile(hasp.GetFile(HaspFileId.ReadOnly));
                // The position is set before the read, and the read takes one byte at that offset.
                memory.FilePos = pos;
                memory.Read(ref value);
                hasp.Logout();
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ReadSecondaryByte(int pos)
        {
            HaspFeature feature = HaspFeature.Default;
            Hasp hasp = new Hasp(feature);
            byte value = 0;
            HaspStatus status = hasp.Login(vendorCode);
            if (status == HaspStatus.StatusOk)
            {
                // Reads the same file that WriteFileChar writes to, so a value written at a
                // position can be read back here.
                HaspFile memory = new HaspFile(hasp.GetFile(HaspFileId.ReadWrite));
                memory.FilePos = pos;
                memory.Read(ref value);
                hasp.Logout();
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteFileChar(int pos, char value)
        {
            HaspFeature feature = HaspFeature.Default;
            Hasp hasp = new Hasp(feature);
            HaspStatus status = hasp.Login(vendorCode);
            // When login fails, nothing is written and nothing signals the caller.
            if (status == HaspStatus.StatusOk)
            {
                HaspFile memory = new HaspFile(hasp.GetFile(HaspFileId.ReadWrite));
                memory.FilePos = pos;
                // Writes the char overload at the position set just above.
                memory.Write(value);
                hasp.Logout();
            }
        }
    }
}
