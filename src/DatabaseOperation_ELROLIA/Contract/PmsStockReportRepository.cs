/*
 * Reports the stock on hand of one project, read from StockOnHand and named through the product,
 * batch and location masters.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsStockReportRepository
    {
        /// <summary>Stock by product, batch and location of a project; product and location 0 mean all.</summary>
        public DataTable GetStockReportDetail(PmsStockReportDTO objpms)
        {
            // The batch join is LEFT, so stock with no batch row still appears with a null lot;
            // the product and location joins are inner, so rows lacking those masters drop out.
            return DbHelper.Table(@"SELECT s.nProductNo, p.vProductName, s.nBatchNo, b.vBatchLotNo, s.nStorageLocationNo, l.vLocationName, s.nQty FROM StockOnHand s
                JOIN StudyProductMst p USING (nProductNo) LEFT JOIN ProductBatchMst b USING (nBatchNo) JOIN StorageLocationMst l USING (nStorageLocationNo)
                WHERE s.vWorkSpaceID = $1 AND $2 IN (0, s.nProductNo) AND $3 IN (0, s.nStorageLocationNo) ORDER BY p.vProductName, b.vBatchLotNo, l.vLocationName",
                objpms.vWorkSpaceID, objpms.nProductNo, objpms.nStorageLocationNo);
        }
    }
}
