/*
 * Runs the LCS general, dispense and line-clearance repositories against the shared seeded World.
 * The theory calls each named lookup by reflection and requires a non-empty result. The facts
 * chain writes and reads, feed keys returned by one call into the next, and check audit rows
 * afterwards.
 */
using BusinessDTO_LCS;
using BusinessOperation_LCS.Repository;

namespace Tests
{
    [Collection("db")]
    public class LcsGeneralTests
    {
        /// <summary>
        /// Every test class gets the same lazily built World, so its seeded rows and stock are
        /// shared and tests that move stock change what Stock() reads elsewhere.
        /// </summary>
        private readonly World world = World.Instance.Value;
        private readonly PmsGeneralRepo general = new PmsGeneralRepo();

        /// <summary>
        /// Each case names a repository type and space-separated method names. The extra arguments
        /// fill the leading parameters, and a string that is a World.Values key becomes that value
        /// ("parent" becomes the workspace key plus P). World.Call fills the remaining parameters.
        /// </summary>
        [Theory]
        [InlineData(typeof(PmsGeneralRepo), "GetTranportModeMasterRepo ReasonDescRepo GetStorageAreaRepoMaster GetSiteParentIdRepoMaster ProductNameMasterRepo ProjectNumberMasterRepo GetProductFormRepo GetProductTypeMasterRepo GetProductTypeMasterRepo_New GetRefDocumentNo")]
        [InlineData(typeof(PmsGeneralRepo), "GetQtyDetailRepo GetQtyDetailRepocitoryForProductTransfer GetQtyDetailVerificationRepo QuantityAllocationRepo GetDispatchDetails DispensedKitNoVisitWise Proc_GetTransferQtyForReceipt")]
        [InlineData(typeof(PmsGeneralRepo), "GetScopeWiseProject GetScopeWiseProjectForStudy", "iUserId", "parent")]
        [InlineData(typeof(PmsGeneralRepo), "GetBatchLotNoMasterRepo", "vWorkSpaceID", "nProductNo")]
        [InlineData(typeof(PmsGeneralRepo), "GetEmailForTransaction", "vWorkSpaceID", "vOperation")]
        [InlineData(typeof(PmsGeneralRepo), "GetDateTimeFormatRepo", 1)]
        [InlineData(typeof(PmsProductDispenseMasterRepo), "GetNoOfPeriods GetDetailForBarcodePrintRepo GetProductDetailByProjectNoRepo DispenseAuthorizationforBlindedStudy PmsProductDuringDispense GetInfoFromOuterBarcode PmsGetInfoForCombinational CombinationalInfo")]
        [InlineData(typeof(PmsProductDispenseMasterRepo), "GetActivityListRepo GetDosingDetailRepo GetDispenseDetailRepo", "vWorkSpaceID", 0, 0, 0)]
        public void LookupsFindTheStudysRecords(Type facade, string methods, params object[] args)
        {
            world.Finds(facade, methods, args);
        }

        [Fact]
        public void SameUserAuditGivenQueriesAndSettingsAreRead()
        {
            var same = world.Dto<SameUserTransaction>();
            // The World DTO carries the seeding user, for whom the check is false; with user 0 it
            // becomes true.
            Assert.Equal(false, general.CheckSameUserTransaction(same).Rows[0][0]);
            same.iUserId = 0;
            Assert.Equal(true, general.CheckSameUserTransaction(same).Rows[0][0]);
            Assert.Single(general.GetAuditTrail(new AuditTrailDTO { vTableName = "ProductBatchMst", vKeyColumn = "nBatchNo", vKeyValue = world.Values["nBatchNo"].ToString() }).Rows);
            var query = new ExecuteDataTable { vTableName = "ProductBatchMst", vColumnNames = "vBatchLotNo", vWhereCondition = "nBatchNo = " + world.Values["nBatchNo"] };
            // Both reads select the lot number seeded from Values["vBatchLotNo"], so the joined
            // text is B-1 twice.
            Assert.Equal("B-1B-1", general.ExecuteDataTable(query).Rows[0][0] + "" + general.ExecuteDataSet(query).Tables[0].Rows[0][0]);
            // The insert returns the new key in its first cell, which is then used to read the
            // stored value back.
            Assert.Equal("Y", general.GetSetProjectDetails((int)general.Insert_SetProjectMst(new SetProjectDTO { vWorkSpaceID = "w", vValue = "Y" }).Rows[0][0]).Rows[0]["vValue"]);
        }

        [Fact]
        public void ADispenseTakesStockOutOfTheLedgerAndQAApprovesIt()
        {
            var dispense = new PmsProductDispenseMasterRepo();
            decimal stock = world.Stock();
            var row = world.Dto<combinational>();
            // The same row is passed twice, so the study stock must drop by 2, and the returned
            // transaction number is reused for QA approval.
            string transaction = dispense.InsertCombinationalInfo(new List<combinational> { row, row });
            Assert.Equal(stock - 2, world.Stock());
            Assert.Equal(transaction, dispense.Insert_ProductDispenseQAApprove(new ProductReceiptSelectioNData { nTransactionNo = int.Parse(transaction) }));
            // The audit lookup needs the combinational number, which is read back from the first
            // matching row.
            row.nCombinationalNo = (int)dispense.CombinationalInfo(row).Rows[0][0];
            Assert.Single(dispense.AuditTrail(row).Rows);
        }

        [Fact]
        public void ALineClearanceIsSignedByQA()
        {
            var repo = new PmsLineClearanceRepo();
            var clearance = new PmsLineClearanceDTO { vWorkSpaceID = Database.Key() };
            // The insert returns the new key as text. It must be set on the DTO before the QA
            // signing and the reads can use it.
            clearance.nLineClearanceNo = int.Parse(repo.InsertPmsLineClearance(clearance));
            repo.InsertPmsLineClearanceForQA(clearance);
            Assert.Equal("Y", repo.GetLineClearanceData(clearance).Tables[0].Rows[0]["cQAFlag"]);
            Assert.Equal(new[] { "N", "Y" }, Database.Column(repo.LineClearanceAuditData(clearance), "cQAFlag"));
        }
    }
}
