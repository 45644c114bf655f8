/*
 * Checks the ELROLIA receipt and quality-check repositories on the seeded data of World. It covers
 * lookups, receipt details and stock movements, receipt documents, and the QA, review and approval
 * workflow. world.Move writes a transaction and returns its number, and world.Stock gives the
 * quantity compared before and after a move. The workflow test checks rights after each step, so
 * its steps must stay in order.
 */
using BusinessDTO_ELROLIA;
using BusinessOperation_ELROLIA.Repository;

namespace Tests
{
    [Collection("db")]
    public class ElroliaReceiptTests
    {
        private readonly World world = World.Instance.Value;
        private readonly PmsProductReceiptMasterRepo receipts = new PmsProductReceiptMasterRepo();

        [Theory]
        [InlineData(typeof(PmsProductReceiptMasterRepo), "GetProjectNoMasterRepo GetStorageNameMasterRepo ProductNameMasterRepo GetExpiryDateMasterRepo ProductReceiptRepo")]
        [InlineData(typeof(PmsProductReceiptMasterRepo), "GetBatchLotNoMasterRepo", "vWorkSpaceID", "nProductNo")]
        [InlineData(typeof(PmsProductReceiptMasterRepo), "GetProductReceiptAuditRepo", "nTransactionNo")]
        [InlineData(typeof(PmsQualityCheckMasterRepo), "FromStorageLocationRepo ToStorageLocationRepo GetProductNameRepoMaster GetFreeZerRepoMaster GetTooltipDataRepoMaster GetQualityMovementDataRepoMaster GetUnitDetailRepo")]
        [InlineData(typeof(PmsQualityCheckMasterRepo), "GetBatchLotNoRepoMaster", "nProductNo")]
        public void ReceiptAndQualityLookupsFindTheStudysStock(Type facade, string methods, params object[] args)
        {
            world.Finds(facade, methods, args);
        }

        [Fact]
        public void DetailsTakeTheHeadersTransactionAndStockIsTheSumOfInsAndOuts()
        {
            var selection = world.Dto<ProductReceiptSelectioNData>();
            var row = receipts.StudyProductSelectionDataRepo(selection).Rows[0];
            // The first selection row is the seeded receipt: type 'Receipt', the World study, and
            // quantity 10 as a decimal.
            Assert.Equal(new object[] { "Receipt", world.ws, 10m }, new[] { row["vTransactionType"], row["vWorkSpaceID"], row["nQty"] });
            Assert.Equal("Air", DbHelper.Scalar("SELECT vTransportMode FROM ProductTransactionDtl WHERE nTransactionNo = $1", selection.nTransactionNo));
            int archive = world.Move("Archive", 0, 0, 0);
            Assert.Contains(archive, Database.Column(receipts.ProductArchiveRepo(world.Dto<ProjectDetailDTO>()), "nTransactionNo"));
            decimal stock = world.Stock();
            // A dispatch of 2 from the source location must lower stock by exactly 2 from whatever
            // it was before.
            world.Move("Dispatch", (int)world.Values["nFromStorageLocationNo"], 0, 2);
            Assert.Equal(stock - 2, world.Stock());
        }

        [Fact]
        public void ReceiptDocumentsAreAddedListedAndDeleted()
        {
            var file = world.Dto<DTOUploadFileData>();
            // The same file is added twice and the count '2' comes back. Deleting one by its
            // number returns that number and leaves one.
            Assert.Equal("2", receipts.InsertProductReciptDocuments(new List<DTOUploadFileData> { file, file }));
            file.nDocumentNo = (int)receipts.PmsDocumentsRepo(world.Dto<Request>()).Rows[0]["nDocumentNo"];
            Assert.Equal(file.nDocumentNo.ToString(), receipts.DeleteProductReciptDocuments(file));
            Assert.Single(receipts.PmsDocumentsRepo(world.Dto<Request>()).Rows);
        }

        private string Rights(int transaction, int user)
        {
            // Skips the first column of the rights row and joins the other three, which read as
            // QA, review and approval in the order the test expects them to open.
            return string.Join(",", receipts.GetPmsProductReceiptWorkflowRightsRepo(new PmsStudyProductReceiptDTO { nTransactionNo = transaction, iModifyBy = user }).Rows[0].ItemArray.Skip(1));
        }

        [Fact]
        public void ReceiptPassesQAReviewAndApprovalByOtherUsersUnlessRejected()
        {
            int[] receipt = new[] { 0, 0, 0 }.Select(none => world.Move("Receipt", 0, 0, 0)).ToArray();
            var quality = new PmsQualityCheckMasterRepo();
            ProductReceiptSelectioNData By(int no, int user, string approved = null) => new ProductReceiptSelectioNData { nTransactionNo = no, iModifyBy = user, cApprovedFlag = approved };
            // A new receipt lets user 1 do QA only. After that, user 1 has no right left and user
            // 2 may review.
            Assert.Equal("True,False,False", Rights(receipt[0], 1));
            foreach (int no in receipt) receipts.InsertPmsProductReceiptDtlQA(By(no, 1));
            Assert.Equal("False,False,False", Rights(receipt[0], 1));
            Assert.Equal("False,True,False", Rights(receipt[0], 2));
            // This check takes the transaction number: it gives 'N' after QA alone and 'Y' once
            // review is done.
            Assert.Equal("N", quality.CheckIsQAReviewDone(new PmsStudyProductReceiptDTO { nTransactionNo = receipt[0] }));
            foreach (int no in receipt) receipts.InsertPmsProductReceiptDtlReview(new ProductReceiptReviewData { nTransactionNo = no, iModifyBy = 2 });
            Assert.Equal("Y", quality.CheckIsQAReviewDone(new PmsStudyProductReceiptDTO { nTransactionNo = receipt[0] }));
            Assert.Equal("False,False,True", Rights(receipt[0], 3));
            receipts.InsertReviewerApprovedRejectedRepo(By(receipt[0], 3, "Y"));
            receipts.InsertReviewerApprovedRejectedRepo(By(receipt[1], 3, "N"));
            // The approved receipt has four audit versions, with cApprovedFlag 'Y' only on the
            // last.
            Assert.Equal(new[] { "N", "N", "N", "Y" }, Database.Column(receipts.GetProductReceiptAuditRepo(receipt[0].ToString()), "cApprovedFlag"));
            // A receipt the approver rejected offers no step to user 4.
            Assert.Equal("False,False,False", Rights(receipt[1], 4));

            int rejected = world.Move("Receipt", 0, 0, 0);
            receipts.InsertPmsProductReceiptDtlQARejected(By(rejected, 1));
            // After a QA rejection, the receipt offers no review to user 2.
            Assert.Equal("False,False,False", Rights(rejected, 2));
            var returns = new PmsProductReturnMasterRepo();
            // Return QA on a receipt, not a return, yields an empty string. On a real return it
            // yields the transaction number and opens review for user 2.
            Assert.Equal("", returns.InsertPmsProductReturnDtlQA(By(receipt[2], 1)));
            int returned = world.Move("Return", 0, 0, 0);
            Assert.Equal(returned.ToString(), returns.InsertPmsProductReturnDtlQA(By(returned, 1)));
            Assert.Equal("False,True,False", Rights(returned, 2));
        }
    }
}
