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
        public void SignInNeedsTheRightPasswordAndTheThirdFailureBlocks()
        {
            var details = new LoginDetails { vUserName = name, vPassword = "pw1", vIPAddress = "10.0.0.1" };
            Assert.Equal("QA", login.GetProfile(name).Rows[0]["vUserTypeCode"]);
            Assert.True(World.Found(login.GetUser(name, "QA")) && World.Found(login.LoginAuthentication(details)) && World.Found(login.save_UserLoginDetails(details)));
            details.vPassword = "wrong";
            Assert.Empty(login.LoginAuthentication(details).Rows);
            Assert.Equal("N", login.AssingLoginFailureDetails(details).Rows[0]["cBlockedFlag"]);
            login.AssingLoginFailureDetails(details);
            Assert.Equal("Y", login.AssingLoginFailureDetails(details).Rows[0]["cBlockedFlag"]);
            Assert.Equal(3, login.ValidateBlockedData(details).Rows[0]["iFailureCount"]);
            details.vPassword = "pw1";
            Assert.Empty(login.LoginAuthentication(details).Rows);
        }

        [Fact]
        public void SecondFactorNeedsTheStoredOtpAndTheDirectoryKnowsItsAccounts()
        {
            Assert.Equal("555", login.GetSmsDetails(name, "QA").Rows[0]["vMobileNo"]);
            login.Insert_Otp(user.ToString(), "1234");
            Assert.Equal("1234", login.GetUserOTPInfo(user.ToString()).Rows[0]["vOTP"]);
            Assert.Single(login.LoginAuthentication_2MFA(new LoginDetails { vUserName = name, vPassword = "pw1", vOTP = "1234" }).Rows);
            Assert.Empty(login.LoginAuthentication_2MFA(new LoginDetails { vUserName = name, vPassword = "pw1", vOTP = "9999" }).Rows);
            Environment.SetEnvironmentVariable("PMS_AD_ACCOUNTS", "ann=secret;bob=x");
            Assert.Equal("Y", login.GetADStatus("ann", "secret"));
            Assert.Equal("N", login.GetADStatus("ann", "x"));
        }

        [Fact]
        public void ChangedPasswordGoesToTheHistory()
        {
            var change = new ChangePasswordData { iUserId = user, vOldPassword = "pw1", vNewPassword = "pw2" };
            Assert.Single(new PmsChangePwd().Insert_ChangePassword(change).Tables[0].Rows);
            Assert.Single(login.LoginAuthentication(new LoginDetails { vUserName = name, vPassword = "pw2" }).Rows);
            Assert.True(new BusinessOperation_ELROLIA.Repository.PmsRecordFetch().CheckOldPassword(user.ToString(), "QA", "pw1"));
            Assert.Empty(new PmsChangePwd().Insert_ChangePassword(change).Tables[0].Rows);
        }

        [Fact]
        public void StorageLocationsAndUserRightsAreKept()
        {
            var locations = new PmsStorageLOCMasterRepo();
            var location = new PmsStorageLocationDTO { vLocationName = name, cActiveFlag = "N" };
            string key = locations.InsertPMSDataStorage(location);
            Assert.Contains(name, Database.Column(locations.GetInActiveLocationMasterRepo(), "vLocationName"));
            Assert.Contains(name, Database.Column(locations.GetAllPmsStorageMaster(location), "vLocationName"));
            location.nStorageLocationNo = int.Parse(key);
            location.cActiveFlag = "Y";
            locations.InsertPMSDataStorage(location);
            Assert.Contains(name, Database.Column(locations.GetAllLocationMasterRepo(), "vLocationName"));
            Assert.Equal(new[] { "N", "Y" }, Database.Column(locations.GetSelectStorageAuditData(key), "cActiveFlag"));
            Assert.Single(locations.GetSelectPmsStorageMaster(key).Rows);
            Assert.Contains(locations.GetUserList(), listed => listed.iUserId == user);
            var rights = new UserRights { iUserNo = user, nStorageLocationNo = location.nStorageLocationNo, cViewFlag = "Y", cEditFlag = "N" };
            rights.nUserRightsNo = int.Parse(locations.InsertUserRightsData(rights));
            rights.cEditFlag = "Y";
            locations.EditUserRightsData(rights);
            Assert.Equal("Y", locations.GetUserRightsForLocation(key, user).Rows[0]["cEditFlag"]);
            Assert.Equal(name, locations.GetUserRightsListByLctnNo(key, 0).Rows[0]["vUserName"]);
            Assert.Equal(name, login.GetUserLocation(name).Rows[0]["vLocationName"]);
            DbHelper.Execute("INSERT INTO ProfileMenu VALUES ($1, 'Receipt', 1)", name);
            Assert.Single(locations.GetProfileWiseMenu(name).Rows);
        }

        [Fact]
        public void StockMastersAreSavedListedAndAudited()
        {
            var types = new PmsStorageTypeMasterRepo();
            string type = types.InsertEditStorageType(new PmsStorageTypeDTO { vStorageType = "Room", cFreezerFlag = "N", cActiveFlag = "Y" });
            Assert.Equal("Room", types.GetStorageTypeMasterRepo(type).Rows[0]["vStorageType"]);
            Assert.True(World.Found(types.GetStorageTypeMasterRepo("0")) && World.Found(types.GetStorageTypeAuditMasterRepo(type)));
            var units = new PmsUnitofStockMasterRepo();
            var unit = new UnitofStockDTO { vUnitofStock = name, cActiveFlag = "Y" };
            string key = units.InsertEditUnitofStock(unit);
            Assert.Contains(name, Database.Column(units.GetUnitofStockRepository(unit), "vUnitofStock"));
            Assert.Single(units.GetUnitofStockAuditMasterRepo(key).Rows);
            var transporters = new PmsTransporterMasterRepo();
            var transporter = new PmsTransporterDTO { vTransporterName = name, cActiveFlag = "Y" };
            key = transporters.InsertPMSTransportMasterRepo(transporter);
            Assert.Contains(name, Database.Column(transporters.GetAllTransportDataMaster(transporter), "vTransporterName"));
            Assert.True(World.Found(transporters.GetAllTransportDataMasterIDWise(key)) && World.Found(transporters.GetAllAuditTrailMasterRepo(key)));
        }

        [Fact]
        public void OtherMastersActivityAndDocumentsAreSaved()
        {
            DbHelper.Execute("INSERT INTO PeriodMst VALUES (1, 'Period I') ON CONFLICT DO NOTHING");
            Assert.NotEmpty(new PmsPeriodMasterRepo().GetAllPmsPeriodMaster().Rows);
            Assert.NotEmpty(new PmsOperationMasterRepo().save_OperationMaster(new PmsOperationMasterDTO { vOperationName = "Dispense", cActiveFlag = "Y" }));
            Assert.NotEmpty(new PmsClientMasterRepo().InsertDataClientMaster(new PmsClientMasterDTO { vClientName = "Acme" }));
            Assert.Equal(name, new PmsStudyMasterRepo().save_StudyMaster(new PmsStudyMasterDTO { vWorkSpaceID = name, vProjectNo = "P-9" }));
            new BusinessOperation_ELROLIA.Repository.PmsSiteMasterRepo().Save_UserActivity(new BusinessDTO_ELROLIA.PmsSave_UserActivity { iUserId = user, vActivity = "Login" });
            Assert.Equal("Login", new PmsUserActivityRepo().Get_UserActivity(new PmsGetUserActivity { iUserId = user }).Rows[0]["vActivity"]);
            var documents = new PmsDocumentMasterRepo();
            documents.FileUploadMasterRepo(new GeneralDTO { vWorkSpaceID = name, vFileName = "protocol.pdf", iModifyBy = user });
            Assert.Equal("protocol.pdf", documents.GetFilePathMasterRepo(name, user.ToString()).Rows[0]["vFileName"]);
        }
    }
}
