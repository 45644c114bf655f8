/*
 * Backs sign-in. It reads user profiles and locations, checks name and password with an optional
 * one-time code, tracks failed attempts and blocking, records successful logins and stores new
 * codes. Credentials are checked either against UserMst or against the domain directory through
 * DomainDirectory.ValidateCredentials.
 */
using ActiveDirectory;
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsLoginMstRepository
    {
        /// <summary>
        /// Shared base for user lookups: only active, unblocked users match, $1 is the name, and
        /// callers append conditions from $2 on.
        /// </summary>
        private const string User = "SELECT iUserId, vUserName, vUserTypeCode, vMobileNo, vEmailID FROM UserMst WHERE cActiveFlag = 'Y' AND cBlockedFlag = 'N' AND vUserName = $1";

        public DataTable GetProfile(string username)
        {
            return DbHelper.Table("SELECT iUserId, vUserTypeCode FROM UserMst WHERE vUserName = $1", username);
        }

        public DataTable LoginAuthentication(LoginDetails login)
        {
            return DbHelper.Table(User + " AND vPassword = $2", login.vUserName, login.vPassword);
        }

        public DataTable LoginAuthentication_2MFA(LoginDetails login)
        {
            // Name, password and stored code must all match in one row.
            return DbHelper.Table(User + " AND vPassword = $2 AND vOTP = $3", login.vUserName, login.vPassword, login.vOTP);
        }

        public DataTable GetUserOTPInfo(string userid)
        {
            return DbHelper.Table("SELECT vOTP, dOTPOn FROM UserMst WHERE iUserId = $1::int", userid);
        }

        public DataTable GetUserLocation(string username)
        {
            // Lists each storage location the user has rights on, with its view and edit flags.
            return DbHelper.Table("SELECT l.*, r.cViewFlag, r.cEditFlag FROM UserMst u JOIN UserRights r ON r.iUserNo = u.iUserId JOIN StorageLocationMst l USING (nStorageLocationNo) WHERE u.vUserName = $1", username);
        }

        public DataTable ValidateBlockedData(LoginDetails login)
        {
            return DbHelper.Table("SELECT iFailureCount, cBlockedFlag FROM UserMst WHERE vUserName = $1", login.vUserName);
        }

        /// <summary>Counts a failed sign-in; the third failure in a row blocks the user.</summary>
        public DataTable AssingLoginFailureDetails(LoginDetails login)
        {
            // SET expressions read the old row, so iFailureCount + 1 in the CASE is the new count:
            // a count of 2 becomes 3 and sets the flag. Nothing here clears the flag.
            return DbHelper.Table("UPDATE UserMst SET iFailureCount = iFailureCount + 1, cBlockedFlag = CASE WHEN iFailureCount + 1 >= 3 THEN 'Y' ELSE cBlockedFlag END WHERE vUserName = $1 RETURNING iFailureCount, cBlockedFlag", login.vUserName);
        }

        public DataTable save_UserLoginDetails(LoginDetails login)
        {
            // The CTE resets the failure count and passes the user id to the insert; an unknown
            // name updates nothing, so nothing is logged and the table is empty.
            return DbHelper.Table("WITH u AS (UPDATE UserMst SET iFailureCount = 0 WHERE vUserName = $1 RETURNING iUserId) INSERT INTO UserLoginDetails (iUserId, vIPAddress) SELECT iUserId, $2 FROM u RETURNING *", login.vUserName, login.vIPAddress);
        }

        /// <summary>'Y' when the domain directory takes the user name and password, else 'N'.</summary>
        public string GetADStatus(string username, string password)
        {
            return DomainDirectory.ValidateCredentials(username, password) ? "Y" : "N";
        }

        public DataTable GetUser(string UserName, string usertypecode)
        {
            return DbHelper.Table(User + " AND vUserTypeCode = $2", UserName, usertypecode);
        }

        public DataTable GetSmsDetails(string UserName, string usertypecode)
        {
            return DbHelper.Table("SELECT iUserId, vMobileNo, vEmailID FROM UserMst WHERE vUserName = $1 AND vUserTypeCode = $2", UserName, usertypecode);
        }

        public DataSet Insert_Otp(string Userid, string OTP)
        {
            // clock_timestamp() stamps the time the statement runs; GetUserOTPInfo reads back this
            // stored time with the code.
            return DbHelper.Set("UPDATE UserMst SET vOTP = $2, dOTPOn = clock_timestamp() WHERE iUserId = $1::int RETURNING iUserId, dOTPOn", Userid, OTP);
        }
    }
}
