using System;
using System.ComponentModel;

namespace Licensing2
{
    // Grants a licence only where the service's own IsServerLicensed() is true; otherwise
    // LicenseManager.Validate throws a LicenseException.
    public class SigninLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (new SigninService.SigninService().IsServerLicensed())
            {
                return new SigninLicense();
            }
            return null;
        }

        private class SigninLicense : License
        {
            public override string LicenseKey
            {
                get { return ""; }
            }

            public override void Dispose()
            {
            }
        }
    }
}
