/*
 * Read-only lookups for stock moves and QA: locations holding stock, active locations and freezer
 * locations, a workspace's products and batches, stock on hand, and QA-release ledger rows. Two
 * more methods each return one value, for a transaction or a product. Each method sends one query
 * through DbHelper and returns its result as it comes back.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsQualityCheckRepository
    {
        public DataTable FromStorageLocation()
        {
            // A location is listed if any StockOnHand row there has a positive quantity, for any
            // product or workspace. The location's active flag is not checked.
            return DbHelper.Table("SELECT nStorageLocationNo, vLocationName FROM StorageLocationMst WHERE nStorageLocationNo IN (SELECT nStorageLocationNo FROM StockOnHand WHERE nQty > 0) ORDER BY vLocationName");
        }

        public DataTable ToStorageLocationMaster()
        {
            return DbHelper.Table("SELECT nStorageLocationNo, vLocationName FROM StorageLocationMst WHERE cActiveFlag = 'Y' ORDER BY vLocationName");
        }

        public DataTable GetBatchLotNo(string id, string projectno)
        {
            // The ::int cast makes PostgreSQL raise an error for an id that is not a whole number,
            // instead of returning no rows.
            return DbHelper.Table("SELECT nBatchNo, vBatchLotNo FROM ProductBatchMst WHERE nProductNo = $1::int AND vWorkSpaceID = $2 ORDER BY vBatchLotNo", id, projectno);
        }

        public DataTable GetProductNameRepoMaster(string id)
        {
            return DbHelper.Table("SELECT nProductNo, vProductName FROM StudyProductMst WHERE vWorkSpaceID = $1 AND cActiveFlag = 'Y' ORDER BY vProductName", id);
        }

        public DataTable GetFreezerDataMaster()
        {
            return DbHelper.Table("SELECT l.nStorageLocationNo, l.vLocationName FROM StorageLocationMst l JOIN StorageTypeMst t USING (nStorageTypeNo) WHERE t.cFreezerFlag = 'Y' AND l.cActiveFlag = 'Y' ORDER BY l.vLocationName");
        }

        public DataTable GetToolTipData(string projectid)
        {
            // The LEFT JOIN keeps stock rows that have no batch, with a null lot and expiry. ORDER
            // BY 1, 2, 4 sorts by product name, then lot, then location name.
            return DbHelper.Table(@"SELECT p.vProductName, b.vBatchLotNo, b.dExpiryDate, l.vLocationName, s.nQty FROM StockOnHand s JOIN StudyProductMst p USING (nProductNo)
                LEFT JOIN ProductBatchMst b USING (nBatchNo) JOIN StorageLocationMst l USING (nStorageLocationNo) WHERE s.vWorkSpaceID = $1 ORDER BY 1, 2, 4", projectid);
        }

        public DataTable GetQualityMovementDataRepository(ProjectDetailDTO ProjectDetailDTO)
        {
            return DbHelper.Table(@"SELECT s.*, p.vProductName, l.vLocationName FROM StockLedger s JOIN StudyProductMst p USING (nProductNo) JOIN StorageLocationMst l USING (nStorageLocationNo)
                WHERE s.vTransactionType = 'QA release' AND s.vWorkSpaceID = $1 ORDER BY s.nLedgerNo", ProjectDetailDTO.vWorkSpaceID);
        }

        /// <summary>'Y' when the transaction has had its QA and its review, else 'N'.</summary>
        public string CheckIsQAReviewDone(PmsStudyProductReceiptDTO objPmsStudyProductReceipt)
        {
            // count(*) always yields exactly one row, so the result is 'Y' or 'N' and never null.
            return (string)DbHelper.Scalar("SELECT CASE WHEN count(*) > 0 THEN 'Y' ELSE 'N' END FROM ProductTransactionHdr WHERE nTransactionNo = $1 AND cQAFlag = 'Y' AND cReviewFlag = 'Y'", objPmsStudyProductReceipt.nTransactionNo);
        }

        public string GetUnitDetailRepository(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            // The (string) cast throws InvalidCastException if the scalar is DBNull or any other
            // non-string value; a null reference passes through as null.
            return (string)DbHelper.Scalar("SELECT u.vUnitofStock FROM StudyProductMst p JOIN UnitOfStockMst u USING (nUnitofStockID) WHERE p.nProductNo = $1", ObjProductReceiptMaster.nProductNo);
        }
    }
}
