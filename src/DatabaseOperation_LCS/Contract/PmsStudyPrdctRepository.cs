/*
 * Data access for study products, their batches and the project lists used to pick a study.
 * PmsStudyPrdctRepository keeps StudyProductMst and reads StudyProductMst_History for audit views.
 * PmsProductBatchRepository keeps ProductBatchMst and finds projects, protocols and sites. Insert
 * and edit of products share the Columns list, and the two project searches share the Projects
 * query. Both classes read StockOnHand for transfers: products summed per location, and batches
 * line by line.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Collections.Generic;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsStudyPrdctRepository
    {
        /// <summary>
        /// Insert and edit pass their values in this order, so a new column needs its value at the
        /// same place in both Save calls.
        /// </summary>
        private const string Columns = "vWorkSpaceID,vProductName,nProductTypeID,nUnitofStockID,cVerifiedFlag,dApprovalDate,cActiveFlag,iModifyBy";

        public DataTable GetStudyProduct(string id)
        {
            return DbHelper.Table("SELECT * FROM StudyProductMst WHERE vWorkSpaceID = $1 ORDER BY vProductName", id);
        }

        public string InsertStudyProductData(PmsStudyProductDTO product)
        {
            // The key here is 0, whereas PostEditStudyProduct passes the product's own nProductNo.
            return DbHelper.Save("StudyProductMst", "nProductNo", 0, Columns, product.vWorkSpaceID, product.vProductName, product.nProductTypeID, product.nUnitofStockID, product.cVerifiedFlag, product.dApprovalDate, product.cActiveFlag, product.iModifyBy);
        }

        public IEnumerable<CProjectNo> GetProjectNo()
        {
            return DbHelper.List<CProjectNo>("SELECT vWorkSpaceID, vProjectNo FROM StudyMst ORDER BY vProjectNo");
        }

        public IEnumerable<PmsStudyProductDTO> GetStudyProductAuditTrail(int id)
        {
            return DbHelper.List<PmsStudyProductDTO>("SELECT * FROM StudyProductMst_History WHERE nProductNo = $1 ORDER BY dModifyOn", id);
        }

        public IEnumerable<PmsStudyProductDTO> GetStudyProductById(int id)
        {
            return DbHelper.List<PmsStudyProductDTO>("SELECT * FROM StudyProductMst WHERE nProductNo = $1", id);
        }

        public string PostEditStudyProduct(PmsStudyProductDTO product)
        {
            return DbHelper.Save("StudyProductMst", "nProductNo", product.nProductNo, Columns, product.vWorkSpaceID, product.vProductName, product.nProductTypeID, product.nUnitofStockID, product.cVerifiedFlag, product.dApprovalDate, product.cActiveFlag, product.iModifyBy);
        }

        public DataTable GetSponsorNameRepository()
        {
            return DbHelper.Table("SELECT nSponsorNo, vSponsorName FROM SponsorMst ORDER BY vSponsorName");
        }

        public DataTable ProductTransferDetailRepository(ProductTransferDetail transfer)
        {
            return DbHelper.Table("SELECT * FROM StockLedger WHERE vTransactionType = 'Transfer' AND vWorkSpaceID = $1 AND nProductNo = $2 ORDER BY nLedgerNo", transfer.vWorkSpaceID, transfer.nProductNo);
        }

        public DataTable StudyProductDataForTransferRepository(ProductTransferDetail transfer)
        {
            // Sums on-hand rows per product for the study and location. HAVING drops products
            // whose total is zero or less, so a product whose rows add up to 0 is not offered.
            return DbHelper.Table("SELECT p.nProductNo, p.vProductName, sum(s.nQty) AS nQty FROM StockOnHand s JOIN StudyProductMst p USING (nProductNo) WHERE s.vWorkSpaceID = $1 AND s.nStorageLocationNo = $2 GROUP BY 1, 2 HAVING sum(s.nQty) > 0",
                transfer.vWorkSpaceID, transfer.nStorageLocationNo);
        }

        public DataTable GetApprovalDateRepository(PmsStudyProductDTO product)
        {
            return DbHelper.Table("SELECT dApprovalDate FROM StudyProductMst WHERE nProductNo = $1", product.nProductNo);
        }

        public DataTable GetStudyProductAuditTrailColor(PmsStudyProductDTO product)
        {
            // row_number over dModifyOn marks the oldest version 'Green' and each later one 'Red',
            // so three versions come back Green, Red, Red. Versions with the same dModifyOn get an
            // arbitrary order.
            return DbHelper.Table("SELECT *, CASE WHEN row_number() OVER (ORDER BY dModifyOn) = 1 THEN 'Green' ELSE 'Red' END AS vColor FROM StudyProductMst_History WHERE nProductNo = $1 ORDER BY dModifyOn", product.nProductNo);
        }

        public string GetStudyProductVerification(int id)
        {
            // The flag is cast to text in SQL so the value fits the string cast.
            return (string)DbHelper.Scalar("SELECT cVerifiedFlag::text FROM StudyProductMst WHERE nProductNo = $1", id);
        }
    }

    public class PmsProductBatchRepository
    {
        /// <summary>
        /// $1 is the user id cast to int, $2 the prefix and $3 the user type code. ILIKE with '%'
        /// appended is a case-insensitive prefix match: 'ab' finds 'AB-001' and an empty prefix
        /// finds every project. A % or _ in the prefix acts as a wildcard.
        /// </summary>
        private const string Projects = "SELECT vWorkSpaceID, vProjectNo FROM StudyMst WHERE vProjectNo ILIKE $2 || '%' AND ($3 = 'ADMIN' OR $1::int IN (iProjectManager, iPrincipalInvestigator))";

        /// <summary>The projects whose number starts with projectno that the user manages or investigates (all for ADMIN).</summary>
        public DataTable GetProjectNoRepo(string id, string projectno, string typecode)
        {
            // Arguments go in $1, $2, $3 order: id, projectno, typecode.
            return DbHelper.Table(Projects + " ORDER BY vProjectNo", id, projectno, typecode);
        }

        public DataTable GetProjectNoRepo_New(string id, string projectno, string typecode)
        {
            // The OR sits in parentheses, so the appended condition applies to ADMIN too and keeps
            // only projects with no parent.
            return DbHelper.Table(Projects + " AND vParentWorkSpaceID IS NULL ORDER BY vProjectNo", id, projectno, typecode);
        }

        public DataTable GetProtocolAndSiteByView(string vStudyCode)
        {
            return DbHelper.Table("SELECT * FROM View_ProtocolAndSite WHERE vProtocolNo = $1 ORDER BY vProjectNo", vStudyCode);
        }

        public DataTable GetProtocolAndSite(string vStudyCode)
        {
            // Self-join: p is the protocol row and s its child sites, found through
            // vParentWorkSpaceID. A protocol without children gives no rows, and ORDER BY 3 sorts
            // on the site's project number.
            return DbHelper.Table("SELECT p.vProjectNo AS vProtocolNo, s.vWorkSpaceID, s.vProjectNo FROM StudyMst p JOIN StudyMst s ON s.vParentWorkSpaceID = p.vWorkSpaceID WHERE p.vProjectNo = $1 ORDER BY 3", vStudyCode);
        }

        public DataTable GetProductBatchRepo(string id)
        {
            return DbHelper.Table("SELECT b.*, p.vProductName FROM ProductBatchMst b JOIN StudyProductMst p USING (nProductNo) WHERE b.vWorkSpaceID = $1 ORDER BY b.vBatchLotNo", id);
        }

        public DataTable GetProductNameProductbatchRepo(string id)
        {
            return DbHelper.Table("SELECT nProductNo, vProductName FROM StudyProductMst WHERE vWorkSpaceID = $1 AND cActiveFlag = 'Y' ORDER BY vProductName", id);
        }

        public DataTable GetProductBatchIDRepo(string id)
        {
            return DbHelper.Table("SELECT * FROM ProductBatchMst WHERE nBatchNo = $1::int", id);
        }

        public DataTable GetAuditTrailRepo(string id)
        {
            return DbHelper.Audit("ProductBatchMst", "nBatchNo", id);
        }

        public string InsertDataPmsProductBatch(PmsProductBatchDTO batch)
        {
            return DbHelper.Save("ProductBatchMst", "nBatchNo", batch.nBatchNo, "vWorkSpaceID,nProductNo,vBatchLotNo,dExpiryDate,iModifyBy", batch.vWorkSpaceID, batch.nProductNo, batch.vBatchLotNo, batch.dExpiryDate, batch.iModifyBy);
        }

        public DataTable StudyProductBatchDataForTransferRepository(ProductTransferDetail transfer)
        {
            // Unlike the product query, rows are not summed: each StockOnHand row with a positive
            // quantity comes back with its batch. Stock rows without a batch are dropped by the
            // inner join.
            return DbHelper.Table("SELECT b.nBatchNo, b.vBatchLotNo, b.dExpiryDate, s.nQty FROM StockOnHand s JOIN ProductBatchMst b USING (nBatchNo) WHERE s.vWorkSpaceID = $1 AND s.nProductNo = $2 AND s.nStorageLocationNo = $3 AND s.nQty > 0",
                transfer.vWorkSpaceID, transfer.nProductNo, transfer.nStorageLocationNo);
        }
    }
}
