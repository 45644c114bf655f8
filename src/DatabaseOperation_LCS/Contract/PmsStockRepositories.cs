/*
 * Read-only lookups and one insert over the stock tables, for product dispatch, moves between
 * storage locations, transaction reports, returns of unused IMP and outer labels. Each method
 * hands one PostgreSQL statement to DbHelper, with DTO fields filling the positional parameters
 * $1, $2 and so on in argument order. It gets back a DataTable, DataSet or scalar. A few methods
 * reuse queries of PmsProductBatchRepository, PmsGeneralReportRepository or PmsGeneralRepository.
 * None of the classes has fields, so their methods can be called in any order.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Data;
using System.Globalization;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsProductDispatchRepository
    {
        public DataTable GetDocTypeRepository()
        {
            return DbHelper.Table("SELECT * FROM DocTypeMst ORDER BY vDocType");
        }

        public DataTable GetProductDispatchData(ProjectDispatchDTO dispatch)
        {
            // USING (nTransactionNo) joins each dispatch ledger line to its header, which adds the
            // destination study and reference document. The workspace filter is on the ledger
            // line, so these are dispatches out of the given study.
            return DbHelper.Table("SELECT l.*, h.vToWorkSpaceID, h.vRefDocNo FROM StockLedger l JOIN ProductTransactionHdr h USING (nTransactionNo) WHERE l.vTransactionType = 'Dispatch' AND l.vWorkSpaceID = $1 ORDER BY l.nLedgerNo", dispatch.vWorkSpaceID);
        }

        public DataSet GetToProjectNoRepository(ProjectDispatchDTO dispatch)
        {
            // Offers as destinations every other study that has not yet had a dispatch from this
            // one; $1 fills both places. The IS NOT NULL in the subquery matters: a single NULL in
            // a NOT IN list makes the test unknown for every row, and the list would come back
            // empty.
            return DbHelper.Set(@"SELECT vWorkSpaceID, vProjectNo FROM StudyMst WHERE vWorkSpaceID <> $1 AND vWorkSpaceID NOT IN
                (SELECT vToWorkSpaceID FROM ProductTransactionHdr WHERE vTransactionType = 'Dispatch' AND vWorkSpaceID = $1 AND vToWorkSpaceID IS NOT NULL) ORDER BY vProjectNo", dispatch.vWorkSpaceID);
        }
    }

    public class PmsProductInterStorageTransferRepository
    {
        public DataTable FromStorageLocation()
        {
            return DbHelper.Table("SELECT nStorageLocationNo, vLocationName FROM StorageLocationMst WHERE nStorageLocationNo IN (SELECT nStorageLocationNo FROM StockOnHand WHERE nQty > 0) ORDER BY vLocationName");
        }

        public DataTable ToStorageLocationMaster(string nStorageTypeId, string vLocationCode)
        {
            // IS DISTINCT FROM, unlike <>, keeps locations with no code when vLocationCode is
            // given. When vLocationCode is null it drops them and keeps all coded ones.
            // nStorageTypeId is cast to int in the database, so a non-numeric string ends in a
            // PostgreSQL cast error.
            return DbHelper.Table("SELECT nStorageLocationNo, vLocationName FROM StorageLocationMst WHERE nStorageTypeNo = $1::int AND vLocationCode IS DISTINCT FROM $2 AND cActiveFlag = 'Y' ORDER BY vLocationName", nStorageTypeId, vLocationCode);
        }

        public DataTable GetBatchLotNo(string id, string projectno)
        {
            return DbHelper.Table("SELECT nBatchNo, vBatchLotNo FROM ProductBatchMst WHERE nProductNo = $1::int AND vWorkSpaceID = $2 ORDER BY vBatchLotNo", id, projectno);
        }

        public DataTable GetProductNameRepoMaster(string id)
        {
            // id is matched against vWorkSpaceID there, giving the study's active products.
            return new PmsProductBatchRepository().GetProductNameProductbatchRepo(id);
        }

        public DataTable GetFreezerDataMaster()
        {
            return DbHelper.Table("SELECT l.nStorageLocationNo, l.vLocationName FROM StorageLocationMst l JOIN StorageTypeMst t USING (nStorageTypeNo) WHERE t.cFreezerFlag = 'Y' AND l.cActiveFlag = 'Y' ORDER BY l.vLocationName");
        }

        public DataTable GetToolTipData(string projectid)
        {
            return new PmsGeneralReportRepository().GetStockReportDetail(new GeneralReportDTO { vWorkSpaceID = projectid });
        }

        public DataTable GetProductInterStorageTransferDataRepository(ProjectDetailDTO project)
        {
            return DbHelper.Table("SELECT * FROM StockLedger WHERE vTransactionType = 'Transfer' AND vWorkSpaceID = $1 ORDER BY nLedgerNo", project.vWorkSpaceID);
        }

        /// <summary>'N' while a receipt of the product in the study still waits for its QA or review, else 'Y'.</summary>
        public string CheckIsQAReviewDone(PmsStudyProductReceiptDTO receipt)
        {
            // 'N' IN (h.cQAFlag, h.cReviewFlag) is true when either flag is 'N'. Rejected receipts
            // are skipped, and a product with no receipt in the study gives 'Y'.
            return (string)DbHelper.Scalar(@"SELECT CASE WHEN EXISTS (SELECT FROM ProductTransactionHdr h JOIN StockLedger l USING (nTransactionNo) WHERE h.vWorkSpaceID = $1 AND l.nProductNo = $2
                AND h.vTransactionType = 'Receipt' AND h.cRejectedFlag = 'N' AND 'N' IN (h.cQAFlag, h.cReviewFlag)) THEN 'N' ELSE 'Y' END", receipt.vWorkSpaceID, receipt.nProductNo);
        }

        public string GetUnitDetailRepository(PmsStudyProductReceiptDTO receipt)
        {
            return (string)DbHelper.Scalar("SELECT u.vUnitofStock FROM StudyProductMst p JOIN UnitOfStockMst u USING (nUnitofStockID) WHERE p.nProductNo = $1", receipt.nProductNo);
        }

        public string CheckAvailableStock(PmsStudyProductReceiptDTO receipt)
        {
            // The quantity text is parsed with the invariant culture, so '12.5' reads the same on
            // any machine; decimal.Parse throws on text that is not a number. Equal counts as
            // enough: with 10 on hand, asking for 10 gives 'Y' and asking for 11 gives 'N'.
            return decimal.Parse(new PmsGeneralRepository().GetQtyDetailRepocitory(receipt), CultureInfo.InvariantCulture) >= receipt.nQty ? "Y" : "N";
        }

        public DataTable PrintProductInterStorageTransferDataRepository(PrintDTO print)
        {
            // The LEFT JOIN keeps ledger lines without a batch, with vBatchLotNo null. A line
            // whose product or location has no master row drops out.
            return DbHelper.Table(@"SELECT l.*, p.vProductName, b.vBatchLotNo, s.vLocationName FROM StockLedger l JOIN StudyProductMst p USING (nProductNo) LEFT JOIN ProductBatchMst b USING (nBatchNo)
                JOIN StorageLocationMst s USING (nStorageLocationNo) WHERE l.nTransactionNo = $1 ORDER BY l.nQty", print.nTransactionNo);
        }
    }

    public class PmsTransactionReportRepository
    {
        public DataTable GetTransactionDataMasterRepository()
        {
            return DbHelper.Table("SELECT DISTINCT vTransactionType FROM StockLedger ORDER BY 1");
        }

        public DataTable ProductTransactionDataRepository(PmsTransaction transaction)
        {
            return DbHelper.Table("SELECT l.*, p.vProductName FROM StockLedger l JOIN StudyProductMst p USING (nProductNo) WHERE l.vWorkSpaceID = $1 AND l.vTransactionType = $2 ORDER BY l.nLedgerNo", transaction.vWorkSpaceID, transaction.vTransactionType);
        }
    }

    public class PmsUnUsedIMPRepository
    {
        public string InsertPMSUnsedIMPRepository(PmsUnUsedIMPDTO unused)
        {
            // Both inserts run in one statement, so neither row is written without the other. The
            // CTE writes the 'Return' header with the subject number as vRefDocNo, and the ledger
            // line takes the new nTransactionNo from it. $1 and $7 fill both inserts, and the new
            // transaction number comes back as text.
            return DbHelper.Scalar(@"WITH h AS (INSERT INTO ProductTransactionHdr (vTransactionType, vWorkSpaceID, vRefDocNo, iModifyBy) VALUES ('Return', $1, $2, $7) RETURNING nTransactionNo)
                INSERT INTO StockLedger (nTransactionNo, vTransactionType, vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo, nQty, iModifyBy) SELECT nTransactionNo, 'Return', $1, $3, $4, $5, $6, $7 FROM h RETURNING nTransactionNo",
                unused.vWorkSpaceID, unused.vSubjectNo, unused.nProductNo, unused.nBatchNo, unused.nStorageLocationNo, unused.nQty, unused.iModifyBy).ToString();
        }

        public DataTable UnUsedIMPDetailsRepository(PmsUnusedIMPDashboard dashboard)
        {
            // Sums returned quantity per subject and product; the subject comes from vRefDocNo,
            // where InsertPMSUnsedIMPRepository stores it.
            return DbHelper.Table(@"SELECT h.vRefDocNo AS vSubjectNo, p.vProductName, sum(l.nQty) AS nQty FROM ProductTransactionHdr h JOIN StockLedger l USING (nTransactionNo) JOIN StudyProductMst p USING (nProductNo)
                WHERE h.vTransactionType = 'Return' AND h.vWorkSpaceID = $1 GROUP BY 1, 2 ORDER BY 1, 2", dashboard.vWorkSpaceID);
        }
    }

    public class ImpOuterLabelRepository
    {
        public DataTable ImpOuterLabelDetail(IMPOuterLabel label)
        {
            return DbHelper.Table(@"SELECT l.vLabelNo, p.vProductName, b.vBatchLotNo, b.dExpiryDate FROM StudyProductLabel l JOIN StudyProductMst p USING (nProductNo) JOIN ProductBatchMst b USING (nBatchNo)
                WHERE l.vWorkSpaceID = $1 AND l.vLabelNo = $2", label.vWorkSpaceID, label.vLabelNo);
        }
    }
}
