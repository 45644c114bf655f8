using BusinessDTO_ELROLIA;
using BusinessOperation_ELROLIA.Repository;

namespace Tests
{
    [Collection("db")]
    public class ElroliaMasterTests
    {
        [Fact]
        public void ProductTypeIsInsertedThenEditedByKeyAndAuditShowsBothVersions()
        {
            PmsProductTypeMasterRepo repo = new PmsProductTypeMasterRepo();
            ProductTypeDTO dto = new ProductTypeDTO { vProductType = "Tablet", cActiveFlag = "Y" };
            string key = repo.InsertEditProductType(dto);
            dto.nProductTypeID = int.Parse(key);
            dto.cActiveFlag = "N";
            Assert.Equal(key, repo.InsertEditProductType(dto));
            Assert.Equal(1L, DbHelper.Scalar("SELECT count(*) FROM ProductTypeMst WHERE nProductTypeID = $1", dto.nProductTypeID));
            Assert.Contains(dto.nProductTypeID, Database.Column(repo.GetProductTypeRepository(dto), "nProductTypeID"));
            Assert.DoesNotContain(dto.nProductTypeID, Database.Column(repo.GetProductTypeRepository(new ProductTypeDTO { cActiveFlag = "Y" }), "nProductTypeID"));
            Assert.Equal(new[] { "Y", "N" }, Database.Column(repo.GetProductTypeAuditMasterRepo(key), "cActiveFlag"));
        }

        [Fact]
        public void StatusOfStockIsSavedListedAndAudited()
        {
            PmsStatusofStockMasterRepo repo = new PmsStatusofStockMasterRepo();
            StatusOfStockDTO dto = new StatusOfStockDTO { vStatusofStock = "Quarantine", cActiveFlag = "Y" };
            string key = repo.InsertEditStatusofStock(dto);
            Assert.Contains(int.Parse(key), Database.Column(repo.GetStatusofStockRepository(dto), "nStatusofStockID"));
            Assert.Equal(new[] { "Quarantine" }, Database.Column(repo.GetStatusofStockAuditMasterRepo(key), "vStatusofStock"));
        }

        [Fact]
        public void ReasonsAreListedByOperation()
        {
            int operation = (int)DbHelper.Scalar("INSERT INTO OperationMst (vOperationName) VALUES ('Receipt') RETURNING nOperationNo");
            PmsReasonMstRepo repo = new PmsReasonMstRepo();
            PmsReasonMstDTO dto = new PmsReasonMstDTO { nOperationNo = operation, vReasonDesc = "Damaged", cActiveFlag = "Y" };
            string key = repo.InsertPmsReasonRepocitory(dto);
            repo.InsertPmsReasonRepocitory(new PmsReasonMstDTO { nOperationNo = operation + 1, vReasonDesc = "Other", cActiveFlag = "Y" });
            Assert.Equal(new[] { "Receipt" }, Database.Column(repo.GetReasonMaster(dto), "vOperationName"));
            Assert.Contains(operation, Database.Column(repo.GetOperationDetail(), "nOperationNo"));
            Assert.Equal(new[] { "Damaged" }, Database.Column(repo.GetAllReasonDataMasterIDWise(key), "vReasonDesc"));
            Assert.Single(repo.GetAuditTrailMaster(key).Rows);
        }

        [Fact]
        public void StorageAreasBelongToTheirLocation()
        {
            int type = (int)DbHelper.Scalar("INSERT INTO StorageTypeMst (vStorageType) VALUES ('Freezer') RETURNING nStorageTypeNo");
            string location = DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName, nStorageTypeNo) VALUES ('Store A', $1) RETURNING nStorageLocationNo", type).ToString();
            PmsStorageAreaRepo repo = new PmsStorageAreaRepo();
            PmsStorageAreaDTO dto = new PmsStorageAreaDTO { nStorageLocationNo = int.Parse(location), vStorageAreaName = "Shelf 1", cActiveFlag = "Y" };
            string key = repo.InsertEditStorageArearepo(dto);
            Assert.Contains("Store A", Database.Column(repo.GetStorageLocationRepo(), "vLocationName"));
            Assert.Equal(new[] { "Shelf 1" }, Database.Column(repo.GetStorageAreaRepo(location), "vStorageAreaName"));
            Assert.Contains("Store A", Database.Column(repo.GetStorageAreaMasterRepo(dto), "vLocationName"));
            Assert.Equal(new[] { "Freezer" }, Database.Column(repo.GetLocationTypeRepo(location), "vStorageType"));
            Assert.Equal(new[] { "Shelf 1" }, Database.Column(repo.GetAllStorageDataMasterIDWise(key), "vStorageAreaName"));
            Assert.Single(repo.GetStorageAreaAuditTrail(key).Rows);
        }

        [Fact]
        public void ProjectScopeIsUpdated()
        {
            string workspace = Database.Key();
            DbHelper.Execute("INSERT INTO StudyMst (vWorkSpaceID) VALUES ($1)", workspace);
            PmsScopeMasterRepo repo = new PmsScopeMasterRepo();
            int scope = int.Parse(repo.Insert_UpdateScopeMaster(new PmsScopeMasterDTO { vScopeName = "Global" }));
            Assert.Single(repo.UpdateScopeWiseProject(new PmsScopeMasterDTO { vWorkSpaceID = workspace, nScopeNo = scope }).Rows);
            Assert.Equal("Global", repo.GetScopeWiseProject().Select($"vWorkSpaceID = '{workspace}'")[0]["vScopeName"]);
        }

        [Fact]
        public void ChildCountGrowsWhenAChildSiteIsSavedAndLatestActivityIsReturned()
        {
            PmsSiteMasterRepo repo = new PmsSiteMasterRepo();
            int parent = int.Parse(repo.save_SiteMaster(new PmsSiteMasterDTO { vSiteName = "HO" }));
            Assert.Equal(0, repo.GetSiteChildCount(parent));
            repo.save_SiteMaster(new PmsSiteMasterDTO { vSiteName = "Site 1", nParentSiteNo = parent });
            Assert.Equal(1, repo.GetSiteChildCount(parent));

            repo.Save_UserActivity(new PmsSave_UserActivity { iUserId = 42, vActivity = "Login" });
            repo.Save_UserActivity(new PmsSave_UserActivity { iUserId = 42, vActivity = "Receipt" });
            Assert.Equal("Receipt", repo.Get_UserActivity(new PmsGet_UserActivity { iUserId = 42 }));
        }

        [Fact]
        public void SponsorIsInsertedAndRoleOperationsAreReplaced()
        {
            string key = new PmsSponserMasterRepo().InsertDataClientMaster(new PmsSponserMasterDTO { vSponsorName = "Acme" });
            Assert.Equal("Acme", DbHelper.Scalar("SELECT vSponsorName FROM SponsorMst WHERE nSponsorNo = $1::int", key));

            PmsRoleOperationMatrixRepo repo = new PmsRoleOperationMatrixRepo();
            Assert.Equal("2", repo.save_RoleOperationMatrix(new PmsRoleOperationMatrixDTO { vUserTypeCode = "QA", nOperationNo = new[] { 1, 2 } }));
            Assert.Equal("1", repo.save_RoleOperationMatrix(new PmsRoleOperationMatrixDTO { vUserTypeCode = "QA", nOperationNo = new[] { 3 } }));
            Assert.Equal(3, DbHelper.Scalar("SELECT nOperationNo FROM RoleOperationMatrix WHERE vUserTypeCode = 'QA'"));
        }
    }
}
