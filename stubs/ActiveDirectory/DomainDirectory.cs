// Stand-in for the domain's Active Directory, which can't be had here: a plain directory of the
// accounts in the setting PMS_AD_ACCOUNTS, written "user=password;user2=password2".
using System;
using System.Linq;

namespace ActiveDirectory
{
    public static class DomainDirectory
    {
        public static bool ValidateCredentials(string userName, string password)
        {
            return (Environment.GetEnvironmentVariable("PMS_AD_ACCOUNTS") ?? "").Split(';').Contains(userName + "=" + password);
        }
    }
}
