/*
 * Exercises stock lookups, study-product editing, inter-storage transfers and the accountability
 * report over the shared World. Quantities are read through the stock report before and after
 * World.Move calls, so assertions compare against the stock that existed when the test began
 * rather than fixed totals. The accountability test uses its own workspace key for the three moves
 * it counts.
 */
using BusinessDTO_LCS;
using BusinessOperation_LCS.Repository;

namespace Tests
{
    [Collection("db")]
    public class LcsStockTests
    {
        private readonly World world = World.Instance.Value;
        private readonly PmsStudyProductRepo products = new PmsStudyProductRepo();

        /// <summary>
        /// Argument strings such as "iUserId" or "nBatchNo" become the seeded values. Strings with
        /// no Values entry, such as "ADMIN" or "none", are passed as they are.
        /// </summary>
        [Theory]
        [InlineData(typeof(PmsStudyProductRepo), "GetAllStudyProductData GetProjectNoList GetSponsorNameRepo ProductTransferDetailRepo StudyProductDataForTransferRepo GetApprovalDateRepository GetStudyProductAuditTrailColor")]
        [InlineData(typeof(PmsStudyProductRepo), "GetStudyProductDataById", "nProductNo")]
        [InlineData(typeof(PmsProductBatchMasterRepo), "GetProjectNoMaster GetProjectNoMaster_New", "iUserId", "vWorkSpaceID", "ADMIN")]
        [InlineData(typeof(PmsProductBatchMasterRepo), "GetProtocolAndSiteByView GetProtocolAndSite", "parent")]
        [InlineData(typeof(PmsProductBatchMasterRepo), "GetAllProductBatchDataMaster GetProductNameProductbatchMaster StudyProductBatchDataForTransferRepo")]
        [InlineData(typeof(PmsProductBatchMasterRepo), "GetProductBatchDataIDMaster GetAuditTrailMaster", "nBatchNo")]
        [InlineData(typeof(PmsProductDispatchRepo), "GetDocTypeRepo ProductDispatchData GetToProjectNoRepo")]
        [InlineData(typeof(PmsProductInterStorageTransferRepo), "FromStorageLocationRepo GetProductNameRepoMaster GetFreeZerRepoMaster GetTooltipDataRepoMaster GetProductInterStorageTransferDataRepoMaster GetUnitDetailRepo PrintProductInterStorageTransferDataRepoMaster")]
        [InlineData(typeof(PmsProductInterStorageTransferRepo), "ToStorageLocationRepo", "nStorageTypeNo", "none")]
        [InlineData(typeof(PmsProductInterStorageTransferRepo), "GetBatchLotNoRepoMaster", "nProductNo")]
        [InlineData(typeof(PmsTransactionRepo), "GetTransactionDataMasterRepo ProductTransactionRepo")]
        [InlineData(typeof(PmsStockReceiptReportMasterRepo), "GetStockReceiptReportDetailRepo GetStockReportDetailRepo GetGetAccountabilityReportRepo ProductReceiptReportRepo RetentionReportRepo GetStorageAreaDataMasterRepo Proc_WeeklyPendingVisitWiseKit GetEmailSetup GetUserNameProfileWise")]
        [InlineData(typeof(PmsUnUsedIMPRepo), "UnUsedIMPDetailsRepo")]
        [InlineData(typeof(ImpOuterLabelMasterRepo), "ImpOuterLabelDetail")]
        public void StockLookupsFindTheStudysStock(Type facade, string methods, params object[] args)
        {
            world.Finds(facade, methods, args);
        }

        [Fact]
        public void StudyProductIsEditedVerifiedAndAudited()
        {
            var product = world.Dto<PmsStudyProductDTO>();
            // The insert returns the new product number as text, which the edit needs in order to
            // find the row.
            product.nProductNo = int.Parse(products.InsertPmsStudyProductData(product));
            product.cVerifiedFlag = "Y";
            products.EditPmsStudyProductData(product);
            Assert.Equal("Y", products.GetStudyProductVerification(product.nProductNo));
            // The audit trail must hold the unverified version and then the verified one, in that
            // order, with the colours expected for those two versions.
            Assert.Equal(new[] { "N", "Y" }, products.GetStudyProductAuditTrailData(product.nProductNo).Select(version => version.cVerifiedFlag));
            Assert.Equal(new[] { "Green", "Red" }, Database.Column(products.GetStudyProductAuditTrailColor(product), "vColor"));
        }

        /// <summary>
        /// Sums nQty over the stock report rows whose nStorageLocationNo equals the number stored
        /// under the given Values key. DataTable.Select filters with that expression, and a
        /// location with no rows sums to 0.
        /// </summary>
        private decimal At(string location)
        {
            return new PmsStockReceiptReportMasterRepo().GetStockReportDetailRepo(world.Dto<GeneralReportDTO>()).Select("nStorageLocationNo = " + world.Values[location]).Sum(row => (decimal)row["nQty"]);
        }

        [Fact]
        public void TransferMovesStockBetweenLocationsAndTheStockCheckFollows()
        {
            // Both totals are taken before the move, so a transfer of 2 from A to B must give from
            // - 2 and to + 2, whatever earlier tests moved.
            decimal from = At("nFromStorageLocationNo"), to = At("nToStorageLocationNo");
            world.Move("Transfer", (int)world.Values["nFromStorageLocationNo"], (int)world.Values["nToStorageLocationNo"], 2);
            Assert.Equal(new[] { from - 2, to + 2 }, new[] { At("nFromStorageLocationNo"), At("nToStorageLocationNo") });
            var transfers = new PmsProductInterStorageTransferRepo();
            var receipt = world.Dto<PmsStudyProductReceiptDTO>();
            // The receipt DTO draws from location A, so asking for exactly what remains there is
            // available, and one more is not.
            receipt.nQty = from - 2;
            Assert.Equal("Y", transfers.CheckAvailableStock(receipt));
            receipt.nQty++;
            // Before any QA rejection is recorded, the review check also answers N, so the two
            // answers join to NN.
            Assert.Equal("NN", transfers.CheckAvailableStock(receipt) + transfers.CheckIsQAReviewDone(receipt));
            // World.Call fills every parameter of the receipt repository method: strings get the
            // workspace key and other types get Values-filled DTOs.
            world.Call(typeof(BusinessOperation_ELROLIA.Repository.PmsProductReceiptMasterRepo), "InsertPmsProductReceiptDtlQARejected");
            Assert.Equal("Y", transfers.CheckIsQAReviewDone(receipt));
            // The expected 1 matches the single Archive move of quantity 1 made when the World is
            // built.
            Assert.Equal("1", new PmsGeneralRepo().ArchiveQuantityRepo(receipt));
        }

        [Fact]
        public void AccountabilityBalancesReceivedAgainstDispensedAndReturned()
        {
            var report = world.Dto<GeneralReportDTO>();
            report.vWorkSpaceID = Database.Key();
            // A receipt of 10 into location 1, a dispense of 3 out of it and a return of 1 into it
            // give a balance of 10 - 3 + 1 = 8.
            world.Move("Receipt", 0, 1, 10, report.vWorkSpaceID);
            world.Move("Dispense", 1, 0, 3, report.vWorkSpaceID);
            world.Move("Return", 0, 1, 1, report.vWorkSpaceID);
            var row = new PmsStockReceiptReportMasterRepo().GetGetAccountabilityReportRepo(report).Rows[0];
            Assert.Equal(new object[] { 10m, 3m, 1m, 8m }, new[] { row["nReceived"], row["nDispensed"], row["nReturned"], row["nBalance"] });
        }
    }
}
