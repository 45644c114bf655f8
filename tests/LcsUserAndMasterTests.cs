/*
 * Covers sign-in, password change, storage locations and rights, and several master tables. Each
 * test starts from a new QA user that the constructor saves under a name from Database.Key(), and
 * xUnit builds the class again for every test. Returned keys are passed, as strings or parsed
 * ints, between insert, edit and read calls, and audit rows are checked for the before and after
 * values.
 */
using BusinessDTO_LCS;
using BusinessOperation_LCS.Repository;

namespace Tests
{
    [Collection("db")]
    public class LcsUserAndMasterTests
    {
        private readonly string name = Database.Key();
        private readonly PmsLoginMstRepo login = new PmsLoginMstRepo();
        private readonly int user;

        public LcsUserAndMasterTests()
        {
            user = (int)new PmsUserMasterRepo().InsertPmsUserMasterData(new PmsUserMaster { vUserName = name, vPassword = "pw1", vUserTypeCode = "QA", vMobileNo = "555" }).Rows[0]["iUserId"];
        }

        [Fact]
        public void SignInNeedsTheRightPasswordAndOtpAndTheThirdFailureBlocks()
        {
            var details = new LoginDetails { vUserName = name, vPassword = "pw1", vOTP = "12" };
            // Stores the one-time code for the user so that the second factor and the OTP lookup
            // below can find it.
            login.Insert_Otp(user.ToString(), "12");
            Assert.Equal("QA 555 12", $"{login.GetProfile(name).Rows[0]["vUserTypeCode"]} {login.GetSmsDetails(name, "QA").Rows[0]["vMobileNo"]} {login.GetUserOTPInfo(user.ToString()).Rows[0]["vOTP"]}");
            // World.Found counts a non-empty table or set, a string other than empty or N, or a
            // true flag as found. Every call must therefore succeed with the correct password and
            // OTP.
            Assert.True(new object[] { login.GetUser(name, "QA"), login.LoginAuthentication(details), login.LoginAuthentication_2MFA(details), login.save_UserLoginDetails(details) }.All(World.Found));
            details.vOTP = "13";
            // A code that differs from the stored one must yield no rows, even though the password
            // is right.
            Assert.Empty(login.LoginAuthentication_2MFA(details).Rows);
            details.vPassword = "wrong";
            Assert.Empty(login.LoginAuthentication(details).Rows);
            // Each failure call records a failed attempt. The first leaves the user unblocked, the
            // second is not checked, and the third reports the block with a failure count of 3.
            Assert.Equal("N", login.AssingLoginFailureDetails(details).Rows[0]["cBlockedFlag"]);
            login.AssingLoginFailureDetails(details);
            Assert.Equal("Y", login.AssingLoginFailureDetails(details).Rows[0]["cBlockedFlag"]);
            Assert.Equal(3, login.ValidateBlockedData(details).Rows[0]["iFailureCount"]);
            details.vPassword = "pw1";
            // Once blocked, the user is refused even with the correct password.
            Assert.Empty(login.LoginAuthentication(details).Rows);
            // The variable lists account=password pairs separated by semicolons. A matching pair
            // gives Y and a wrong password gives N, so the two answers join to YN.
            Environment.SetEnvironmentVariable("PMS_AD_ACCOUNTS", "ann=pw;bob=x");
            Assert.Equal("YN", login.GetADStatus("ann", "pw") + login.GetADStatus("ann", "x"));
        }

        [Fact]
        public void ChangedPasswordGoesToTheHistory()
        {
            var change = new ChangePasswordData { iUserId = user, vOldPassword = "pw1", vNewPassword = "pw2" };
            // The first change returns one row and repeating the same change returns none; the
            // previous password is then found in PasswordHistory.
            Assert.Single(new PmsChangePwd().Insert_ChangePassword(change).Tables[0].Rows);
            Assert.Empty(new PmsChangePwd().Insert_ChangePassword(change).Tables[0].Rows);
            Assert.Equal("pw1", DbHelper.Scalar("SELECT vPassword FROM PasswordHistory WHERE iUserId = $1", user));
        }

        [Fact]
        public void StorageLocationsAndUserRightsAreKept()
        {
            var locations = new PmsStorageLOCMasterRepo();
            var location = new PmsStorageLocationDTO { vLocationName = name, cActiveFlag = "N" };
            // The save returns the new location number as text. Saving again with that number set
            // and the flag changed to Y acts as an edit, leaving an audit trail of N then Y.
            string key = locations.InsertPMSDataStorage(location);
            Assert.Contains(name, Database.Column(locations.GetInActiveLocationMasterRepo(), "vLocationName"));
            location.nStorageLocationNo = int.Parse(key);
            location.cActiveFlag = "Y";
            locations.InsertPMSDataStorage(location);
            Assert.Equal(new[] { "N", "Y" }, Database.Column(locations.GetSelectStorageAuditData(key), "cActiveFlag"));
            // A menu row under the user's name lets the profile-wise menu lookup below find
            // something.
            DbHelper.Execute("INSERT INTO ProfileMenu VALUES ($1)", name);
            Assert.True(new object[] { locations.GetAllPmsStorageMaster(location), locations.GetAllLocationMasterRepo(), locations.GetSelectPmsStorageMaster(key), locations.GetProfileWiseMenu(name) }.All(World.Found));
            Assert.Contains(locations.GetUserList(), listed => listed.iUserId == user);
            var rights = new UserRights { iUserNo = user, nStorageLocationNo = location.nStorageLocationNo, cEditFlag = "N" };
            // The rights number returned by the insert must be set before the edit can change the
            // edit flag from N to Y.
            rights.nUserRightsNo = int.Parse(locations.InsertUserRightsData(rights));
            rights.cEditFlag = "Y";
            locations.EditUserRightsData(rights);
            Assert.Equal($"Y {name} {name}", $"{locations.GetUserRightsForLocation(key, user).Rows[0]["cEditFlag"]} {locations.GetUserRightsListByLctnNo(key, 0).Rows[0]["vUserName"]} {login.GetUserLocation(name).Rows[0]["vLocationName"]}");
        }

        [Fact]
        public void StockMastersAreSavedListedAndAudited()
        {
            var types = new PmsStorageTypeMasterRepo();
            string type = types.InsertEditStorageType(new PmsStorageTypeDTO { vStorageType = name, cFreezerFlag = "N", cActiveFlag = "Y" });
            Assert.Equal(name, types.GetStorageTypeMasterRepo(type).Rows[0]["vStorageType"]);
            // Besides the new type's key, the key "0" is also expected to return rows.
            Assert.True(World.Found(types.GetStorageTypeMasterRepo("0")) && World.Found(types.GetStorageTypeAuditMasterRepo(type)));
            var units = new PmsUnitofStockMasterRepo();
            var unit = new UnitofStockDTO { cActiveFlag = "Y" };
            string key = units.InsertEditUnitofStock(unit);
            Assert.True(World.Found(units.GetUnitofStockRepository(unit)) && World.Found(units.GetUnitofStockAuditMasterRepo(key)));
            var transporters = new PmsTransporterMasterRepo();
            var transporter = new PmsTransporterDTO { cActiveFlag = "Y" };
            key = transporters.InsertPMSTransportMasterRepo(transporter);
            Assert.True(World.Found(transporters.GetAllTransportDataMaster(transporter)) && World.Found(transporters.GetAllTransportDataMasterIDWise(key)) && World.Found(transporters.GetAllAuditTrailMasterRepo(key)));
        }

        [Fact]
        public void OtherMastersActivityAndDocumentsAreSaved()
        {
            // ON CONFLICT DO NOTHING keeps this insert from failing when period 1 already exists.
            DbHelper.Execute("INSERT INTO PeriodMst VALUES (1) ON CONFLICT DO NOTHING");
            Assert.True(World.Found(new PmsPeriodMasterRepo().GetAllPmsPeriodMaster()) && World.Found(new PmsOperationMasterRepo().save_OperationMaster(new PmsOperationMasterDTO { cActiveFlag = "Y" })));
            Assert.True(World.Found(new PmsClientMasterRepo().InsertDataClientMaster(new PmsClientMasterDTO())));
            Assert.Equal(name, new PmsStudyMasterRepo().save_StudyMaster(new PmsStudyMasterDTO { vWorkSpaceID = name }));
            DbHelper.Execute("INSERT INTO UserActivity (iUserId, vActivity) VALUES ($1, 'Login')", user);
            Assert.Equal("Login", new PmsUserActivityRepo().Get_UserActivity(new PmsGetUserActivity { iUserId = user }).Rows[0]["vActivity"]);
            var documents = new PmsDocumentMasterRepo();
            // The upload is keyed by workspace and modifying user, which the path lookup then
            // takes as its two arguments.
            documents.FileUploadMasterRepo(new GeneralDTO { vWorkSpaceID = name, vFileName = "a.pdf", iModifyBy = user });
            Assert.Equal("a.pdf", documents.GetFilePathMasterRepo(name, user.ToString()).Rows[0]["vFileName"]);
        }
    }
}
