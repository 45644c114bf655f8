/*
 * Checks the ELROLIA master-data repositories against the shared test database: product types,
 * stock statuses, reasons, storage areas, project scope, sites, sponsors and the role operation
 * matrix. Each test writes through a repository, then reads back through its query or audit
 * methods or through direct SQL. Fresh keys or rows from World keep the tests apart.
 */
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
            var repo = new PmsProductTypeMasterRepo();
            var dto = new ProductTypeDTO { cActiveFlag = "Y" };
            // The insert returns the new key as text. Putting it back into the DTO turns the next
            // call into an edit of that row, which must return the same key.
            string key = repo.InsertEditProductType(dto);
            dto.nProductTypeID = int.Parse(key);
            dto.cActiveFlag = "N";
            Assert.Equal(key, repo.InsertEditProductType(dto));
            Assert.DoesNotContain(dto.nProductTypeID, Database.Column(repo.GetProductTypeRepository(new ProductTypeDTO { cActiveFlag = "Y" }), "nProductTypeID"));
            // The audit lists both versions, oldest first: the insert with 'Y', then the edit with
            // 'N'.
            Assert.Equal(new[] { "Y", "N" }, Database.Column(repo.GetProductTypeAuditMasterRepo(key), "cActiveFlag"));
        }

        [Fact]
        public void StatusOfStockAndReasonsAreSavedListedAndAudited()
        {
            var statuses = new PmsStatusofStockMasterRepo();
            var status = new StatusOfStockDTO { cActiveFlag = "Y" };
            string key = statuses.InsertEditStatusofStock(status);
            Assert.True(World.Found(statuses.GetStatusofStockRepository(status)) && World.Found(statuses.GetStatusofStockAuditMasterRepo(key)));

            var reasons = new PmsReasonMstRepo();
            // The reason needs an operation, so one named 'Dispatch' is inserted directly;
            // GetReasonMaster must join that name back.
            var reason = new PmsReasonMstDTO { nOperationNo = (int)DbHelper.Scalar("INSERT INTO OperationMst (vOperationName) VALUES ('Dispatch') RETURNING nOperationNo"), cActiveFlag = "Y" };
            key = reasons.InsertPmsReasonRepocitory(reason);
            Assert.Equal(new[] { "Dispatch" }, Database.Column(reasons.GetReasonMaster(reason), "vOperationName"));
            Assert.True(World.Found(reasons.GetOperationDetail()) && World.Found(reasons.GetAllReasonDataMasterIDWise(key)) && World.Found(reasons.GetAuditTrailMaster(key)));
        }

        [Fact]
        public void StorageAreasBelongToTheirLocation()
        {
            // The seeded destination location, whose name 'Store B' is checked below.
            string location = World.Instance.Value.Values["nToStorageLocationNo"].ToString();
            var repo = new PmsStorageAreaRepo();
            var area = new PmsStorageAreaDTO { nStorageLocationNo = int.Parse(location), vStorageAreaName = "Shelf 1", cActiveFlag = "Y" };
            string key = repo.InsertEditStorageArearepo(area);
            // Exactly one area is expected, so no other test may add areas to this location.
            Assert.Equal(new[] { "Shelf 1" }, Database.Column(repo.GetStorageAreaRepo(location), "vStorageAreaName"));
            Assert.Contains("Store B", Database.Column(repo.GetStorageAreaMasterRepo(area), "vLocationName"));
            Assert.True(World.Found(repo.GetStorageLocationRepo()) && World.Found(repo.GetLocationTypeRepo(location)) && World.Found(repo.GetAllStorageDataMasterIDWise(key)) && World.Found(repo.GetStorageAreaAuditTrail(key)));
        }

        [Fact]
        public void ProjectScopeIsUpdated()
        {
            string ws = Database.Key();
            // A fresh study row, so UpdateScopeWiseProject changes exactly one row.
            DbHelper.Execute("INSERT INTO StudyMst (vWorkSpaceID) VALUES ($1)", ws);
            var repo = new PmsScopeMasterRepo();
            int scope = int.Parse(repo.Insert_UpdateScopeMaster(new PmsScopeMasterDTO { vScopeName = "Global" }));
            Assert.Single(repo.UpdateScopeWiseProject(new PmsScopeMasterDTO { vWorkSpaceID = ws, nScopeNo = scope }).Rows);
            // DataTable.Select filters the returned table by the new workspace id.
            Assert.Equal("Global", repo.GetScopeWiseProject().Select($"vWorkSpaceID = '{ws}'")[0]["vScopeName"]);
        }

        [Fact]
        public void ChildCountGrowsWhenAChildSiteIsSavedAndTheLatestActivityIsReturned()
        {
            var repo = new PmsSiteMasterRepo();
            int parent = int.Parse(repo.save_SiteMaster(new PmsSiteMasterDTO()));
            // A new site has no children; saving one with nParentSiteNo set raises the count to 1.
            Assert.Equal(0, repo.GetSiteChildCount(parent));
            repo.save_SiteMaster(new PmsSiteMasterDTO { nParentSiteNo = parent });
            Assert.Equal(1, repo.GetSiteChildCount(parent));
            repo.Save_UserActivity(new PmsSave_UserActivity { iUserId = parent, vActivity = "Login" });
            repo.Save_UserActivity(new PmsSave_UserActivity { iUserId = parent, vActivity = "Receipt" });
            // Of two activities for the same user, the later one, 'Receipt', is returned.
            Assert.Equal("Receipt", repo.Get_UserActivity(new PmsGet_UserActivity { iUserId = parent }));
        }

        [Fact]
        public void SponsorIsInsertedAndRoleOperationsAreReplaced()
        {
            string key = new PmsSponserMasterRepo().InsertDataClientMaster(new PmsSponserMasterDTO { vSponsorName = "Acme" });
            Assert.Equal("Acme", DbHelper.Scalar("SELECT vSponsorName FROM SponsorMst WHERE nSponsorNo = $1::int", key));
            var repo = new PmsRoleOperationMatrixRepo();
            // Each save returns how many operations it wrote: 2, then 1. The second replaces the
            // first, so only operation 3 is left for this user type code, here the sponsor key.
            Assert.Equal("2", repo.save_RoleOperationMatrix(new PmsRoleOperationMatrixDTO { vUserTypeCode = key, nOperationNo = new[] { 1, 2 } }));
            Assert.Equal("1", repo.save_RoleOperationMatrix(new PmsRoleOperationMatrixDTO { vUserTypeCode = key, nOperationNo = new[] { 3 } }));
            Assert.Equal(3, DbHelper.Scalar("SELECT nOperationNo FROM RoleOperationMatrix WHERE vUserTypeCode = $1", key));
        }
    }
}
