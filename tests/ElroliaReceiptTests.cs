using BusinessDTO_ELROLIA;
using BusinessOperation_ELROLIA.Repository;

namespace Tests
{
    [Collection("db")]
    public class ElroliaReceiptTests
    {
        private readonly string workspace = Database.Key();
        private readonly int product, batch, storeA, storeB;
        private readonly PmsProductReceiptMasterRepo receipts = new PmsProductReceiptMasterRepo();
        private readonly PmsQualityCheckMasterRepo quality = new PmsQualityCheckMasterRepo();

        public ElroliaReceiptTests()
        {
            DbHelper.Execute("INSERT INTO StudyMst (vWorkSpaceID, vProjectNo) VALUES ($1, $1)", workspace);
            product = (int)DbHelper.Scalar("WITH u AS (INSERT INTO UnitOfStockMst (vUnitofStock) VALUES ('Vial') RETURNING *) INSERT INTO StudyProductMst (vWorkSpaceID, vProductName, nUnitofStockID) SELECT $1, 'Drug X', nUnitofStockID FROM u RETURNING nProductNo", workspace);
            batch = (int)DbHelper.Scalar("INSERT INTO ProductBatchMst (vWorkSpaceID, nProductNo, vBatchLotNo, dExpiryDate) VALUES ($1, $2, 'B-1', '2027-06-30') RETURNING nBatchNo", workspace, product);
            storeA = (int)DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName) VALUES ('Quarantine') RETURNING nStorageLocationNo");
            storeB = (int)DbHelper.Scalar("WITH t AS (INSERT INTO StorageTypeMst (cFreezerFlag) VALUES ('Y') RETURNING *) INSERT INTO StorageLocationMst (vLocationName, nStorageTypeNo) SELECT 'Freezer', nStorageTypeNo FROM t RETURNING nStorageLocationNo");
        }

        /// <summary>A transaction of the given type moving qty of the batch between locations (0: none).</summary>
        private int Move(string type, int from, int to, decimal qty)
        {
            PmsStudyProductReceiptDTO dto = new PmsStudyProductReceiptDTO { vTransactionType = type, vWorkSpaceID = workspace, vTransportMode = "Air", nProductNo = product, nBatchNo = batch, nFromStorageLocationNo = from, nToStorageLocationNo = to, nQty = qty };
            dto.nTransactionNo = int.Parse(receipts.InsertPmsProductReceiptHeaderMaster(dto));
            receipts.InsertProductTransactionDtlRepo(dto);
            receipts.InsertPmsProductReceiptDetailsMaster(dto);
            return dto.nTransactionNo;
        }

        [Fact]
        public void ReceiptDetailsGoIntoTheLedgerUnderTheHeadersTransactionNo()
        {
            Assert.Contains(workspace, Database.Column(receipts.GetProjectNoMasterRepo(), "vProjectNo"));
            Assert.Contains(storeA, Database.Column(receipts.GetStorageNameMasterRepo(), "nStorageLocationNo"));
            Assert.Equal(new[] { "Drug X" }, Database.Column(receipts.ProductNameMasterRepo(workspace), "vProductName"));
            Assert.Equal(new[] { "B-1" }, Database.Column(receipts.GetBatchLotNoMasterRepo(workspace, product.ToString()), "vBatchLotNo"));
            Assert.Equal(new DateTime(2027, 6, 30), receipts.GetExpiryDateMasterRepo(new ProductBatchExpiryDate { nProductNo = product, vBatchLotNo = "B-1" }).Rows[0][0]);

            int receipt = Move("Receipt", 0, storeA, 10);
            Assert.Equal("Air", DbHelper.Scalar("SELECT vTransportMode FROM ProductTransactionDtl WHERE nTransactionNo = $1", receipt));
            DataRow row = receipts.StudyProductSelectionDataRepo(new ProductReceiptSelectioNData { nTransactionNo = receipt }).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "Receipt", workspace, 10m, "B-1" }, new[] { row["vTransactionType"], row["vWorkSpaceID"], row["nQty"], row["vBatchLotNo"] });
            Assert.Equal(new object[] { receipt }, Database.Column(receipts.ProductReceiptRepo(new ProjectDetailDTO { vWorkSpaceID = workspace }), "nTransactionNo"));
            Assert.Single(receipts.GetProductReceiptAuditRepo(receipt.ToString()).Rows);
            int archive = Move("Archive", storeA, 0, 1);
            Assert.Equal(new object[] { archive }, Database.Column(receipts.ProductArchiveRepo(new ProjectDetailDTO { vWorkSpaceID = workspace }), "nTransactionNo"));
        }

        [Fact]
        public void ReceiptDocumentsAreAddedListedAndDeleted()
        {
            int receipt = Move("Receipt", 0, storeA, 5);
            List<DTOUploadFileData> files = new List<DTOUploadFileData> { new DTOUploadFileData { nTransactionNo = receipt, vFileName = "coa.pdf" }, new DTOUploadFileData { nTransactionNo = receipt, vFileName = "log.csv" } };
            Assert.Equal("2", receipts.InsertProductReciptDocuments(files));
            DataTable documents = receipts.PmsDocumentsRepo(new Request { nTransactionNo = receipt });
            receipts.DeleteProductReciptDocuments(new DTOUploadFileData { nDocumentNo = (int)documents.Rows[0]["nDocumentNo"] });
            Assert.Equal(new[] { "log.csv" }, Database.Column(receipts.PmsDocumentsRepo(new Request { nTransactionNo = receipt }), "vFileName"));
        }

        private string Rights(int transaction, int user)
        {
            return string.Join(",", receipts.GetPmsProductReceiptWorkflowRightsRepo(new PmsStudyProductReceiptDTO { nTransactionNo = transaction, iModifyBy = user }).Rows[0].ItemArray.Skip(1));
        }

        [Fact]
        public void ReceiptPassesQAReviewAndApprovalByDifferentUsers()
        {
            int receipt = Move("Receipt", 0, storeA, 5);
            Assert.Equal("True,False,False", Rights(receipt, 1));
            receipts.InsertPmsProductReceiptDtlQA(new ProductReceiptSelectioNData { nTransactionNo = receipt, iModifyBy = 1 });
            Assert.Equal("False,False,False", Rights(receipt, 1));
            Assert.Equal("False,True,False", Rights(receipt, 2));
            Assert.Equal("N", quality.CheckIsQAReviewDone(new PmsStudyProductReceiptDTO { nTransactionNo = receipt }));
            receipts.InsertPmsProductReceiptDtlReview(new ProductReceiptReviewData { nTransactionNo = receipt, iModifyBy = 2 });
            Assert.Equal("Y", quality.CheckIsQAReviewDone(new PmsStudyProductReceiptDTO { nTransactionNo = receipt }));
            Assert.Equal("False,False,True", Rights(receipt, 3));
            receipts.InsertReviewerApprovedRejectedRepo(new ProductReceiptSelectioNData { nTransactionNo = receipt, cApprovedFlag = "Y", iModifyBy = 3 });
            Assert.Equal("False,False,False", Rights(receipt, 4));
            Assert.Equal(new[] { "N", "N", "N", "Y" }, Database.Column(receipts.GetProductReceiptAuditRepo(receipt.ToString()), "cApprovedFlag"));
        }

        [Fact]
        public void RejectedTransactionsGetNoFurtherRightsAndReturnQAQualifiesOnlyReturns()
        {
            int rejectedByQA = Move("Receipt", 0, storeA, 5);
            receipts.InsertPmsProductReceiptDtlQARejected(new ProductReceiptSelectioNData { nTransactionNo = rejectedByQA, iModifyBy = 1 });
            Assert.Equal("False,False,False", Rights(rejectedByQA, 2));
            int rejectedByReviewer = Move("Receipt", 0, storeA, 5);
            receipts.InsertPmsProductReceiptDtlQA(new ProductReceiptSelectioNData { nTransactionNo = rejectedByReviewer, iModifyBy = 1 });
            receipts.InsertPmsProductReceiptDtlReview(new ProductReceiptReviewData { nTransactionNo = rejectedByReviewer, iModifyBy = 2 });
            receipts.InsertReviewerApprovedRejectedRepo(new ProductReceiptSelectioNData { nTransactionNo = rejectedByReviewer, cApprovedFlag = "N", iModifyBy = 3 });
            Assert.Equal("False,False,False", Rights(rejectedByReviewer, 4));

            PmsProductReturnMasterRepo returns = new PmsProductReturnMasterRepo();
            int returned = Move("Return", 0, storeA, 2);
            Assert.Equal(returned.ToString(), returns.InsertPmsProductReturnDtlQA(new ProductReceiptSelectioNData { nTransactionNo = returned, iModifyBy = 1 }));
            Assert.Equal("False,True,False", Rights(returned, 2));
            Assert.Equal("", returns.InsertPmsProductReturnDtlQA(new ProductReceiptSelectioNData { nTransactionNo = rejectedByQA }));
        }

        [Fact]
        public void QualityMovementLookupsFollowTheStock()
        {
            Assert.DoesNotContain(storeA, Database.Column(quality.FromStorageLocationRepo(), "nStorageLocationNo"));
            Move("Receipt", 0, storeA, 10);
            Move("QA release", storeA, storeB, 4);
            Assert.Contains(storeA, Database.Column(quality.FromStorageLocationRepo(), "nStorageLocationNo"));
            Assert.Contains(storeA, Database.Column(quality.ToStorageLocationRepo(), "nStorageLocationNo"));
            Assert.Contains(storeB, Database.Column(quality.GetFreeZerRepoMaster(), "nStorageLocationNo"));
            Assert.DoesNotContain(storeA, Database.Column(quality.GetFreeZerRepoMaster(), "nStorageLocationNo"));
            Assert.Equal(new[] { "B-1" }, Database.Column(quality.GetBatchLotNoRepoMaster(product.ToString(), workspace), "vBatchLotNo"));
            Assert.Equal(new[] { "Drug X" }, Database.Column(quality.GetProductNameRepoMaster(workspace), "vProductName"));
            Assert.Equal(new object[] { 4m, 6m }, Database.Column(quality.GetTooltipDataRepoMaster(workspace), "nQty"));
            Assert.Equal(new object[] { -4m, 4m }, Database.Column(quality.GetQualityMovementDataRepoMaster(new ProjectDetailDTO { vWorkSpaceID = workspace }), "nQty"));
            Assert.Equal("Vial", quality.GetUnitDetailRepo(new PmsStudyProductReceiptDTO { nProductNo = product }));
        }

        [Fact]
        public void StockIsTheSumOfInsAndOuts()
        {
            Move("Receipt", 0, storeA, 10);
            Move("Transfer", storeA, storeB, 4);
            Move("Dispatch", storeB, 0, 1);
            PmsStockReportMasterRepo report = new PmsStockReportMasterRepo();
            Assert.Equal(new object[] { 3m, 6m }, Database.Column(report.GetStockReportDetailRepo(new PmsStockReportDTO { vWorkSpaceID = workspace }), "nQty"));
            Assert.Equal(new object[] { 6m }, Database.Column(report.GetStockReportDetailRepo(new PmsStockReportDTO { vWorkSpaceID = workspace, nProductNo = product, nStorageLocationNo = storeA }), "nQty"));
        }
    }
}
