/*
 * Builds report tables for a project from the stock ledger, transaction headers, kit dispensing
 * and e-mail setup. Most ledger reports share two SQL fragments: Ledger joins products and batches
 * and binds the workspace as $1, and Dates adds an inclusive date range as $2 and $3. Callers
 * therefore pass workspace, from date and to date in that order.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsGeneralReportRepository
    {
        /// <summary>
        /// The batch join is LEFT, so ledger rows without a batch keep a null lot number.
        /// </summary>
        private const string Ledger = "FROM StockLedger l JOIN StudyProductMst p USING (nProductNo) LEFT JOIN ProductBatchMst b USING (nBatchNo) WHERE l.vWorkSpaceID = $1";
        /// <summary>
        /// Compares only the date part of dModifyOn, inclusive at both ends, and needs the table
        /// aliased l.
        /// </summary>
        private const string Dates = " AND l.dModifyOn::date BETWEEN $2::date AND $3::date";

        public DataTable GetStockReceiptReportDetail(GeneralReportDTO report)
        {
            return DbHelper.Table($"SELECT l.*, p.vProductName, b.vBatchLotNo {Ledger}{Dates} AND l.vTransactionType = 'Receipt' ORDER BY l.nLedgerNo", report.vWorkSpaceID, report.dFromDate, report.dToDate);
        }

        public DataTable GetStockReportDetail(GeneralReportDTO report)
        {
            // No date filter: the sum nets every ledger row ever posted, since outgoing rows are
            // stored negative; a receipt of 100 and a dispense of -30 give 70.
            return DbHelper.Table($"SELECT p.vProductName, b.vBatchLotNo, b.dExpiryDate, l.nStorageLocationNo, sum(l.nQty) AS nQty {Ledger} GROUP BY 1, 2, 3, 4 ORDER BY 1, 2, 4", report.vWorkSpaceID);
        }

        public DataTable GetAccountabilityReportRepository(GeneralReportDTO report)
        {
            // Dispense rows are negative, so their sum is negated; a FILTER sum with no matching
            // rows is null, while nBalance nets every row in range. Receipt 100, Dispense -30 and
            // Return 5 give 100, 30, 5 and 75.
            return DbHelper.Table($@"SELECT p.vProductName, b.vBatchLotNo, sum(l.nQty) FILTER (WHERE l.vTransactionType = 'Receipt') AS nReceived,
                -sum(l.nQty) FILTER (WHERE l.vTransactionType = 'Dispense') AS nDispensed, sum(l.nQty) FILTER (WHERE l.vTransactionType = 'Return') AS nReturned, sum(l.nQty) AS nBalance
                {Ledger}{Dates} GROUP BY 1, 2 ORDER BY 1, 2", report.vWorkSpaceID, report.dFromDate, report.dToDate);
        }

        public DataTable ProductReceiptReportRepository(GeneralReportDTO report)
        {
            // The header table is aliased l so the shared Dates fragment, which names l.dModifyOn,
            // fits.
            return DbHelper.Table("SELECT * FROM ProductTransactionHdr l WHERE vTransactionType = 'Receipt' AND vWorkSpaceID = $1" + Dates + " ORDER BY nTransactionNo", report.vWorkSpaceID, report.dFromDate, report.dToDate);
        }

        public DataTable RetentionReportRepository(GeneralReportDTO report)
        {
            return DbHelper.Table($"SELECT l.*, p.vProductName, b.vBatchLotNo {Ledger}{Dates} AND l.vTransactionType = 'Archive' ORDER BY l.nLedgerNo", report.vWorkSpaceID, report.dFromDate, report.dToDate);
        }

        public DataTable GetStorageAreaDataMasterRepository()
        {
            return DbHelper.Table("SELECT a.*, l.vLocationName FROM StorageAreaMst a JOIN StorageLocationMst l USING (nStorageLocationNo) WHERE a.cActiveFlag = 'Y' ORDER BY l.vLocationName, a.vStorageAreaName");
        }

        public DataTable Proc_WeeklyPendingVisitWiseKit(KiTypeDTO kitType)
        {
            // Subjects are joined on workspace alone, so each dispensing row pairs with every
            // subject. Those with no uncancelled visit of that number are counted and multiplied
            // by the kits per visit: 4 such subjects with iKitQty 2 give 8.
            return DbHelper.Table(@"SELECT d.iVisitNo, d.vVisitName, d.nKitTypeNo, count(*) * d.iKitQty AS iPendingKits FROM KitDispensingDtl d JOIN SubjectMst s USING (vWorkSpaceID)
                WHERE d.vWorkSpaceID = $1 AND NOT EXISTS (SELECT FROM SubjectVisit v WHERE v.vWorkSpaceID = d.vWorkSpaceID AND v.vSubjectNo = s.vSubjectNo AND v.iVisitNo = d.iVisitNo AND v.cCancelFlag = 'N')
                GROUP BY 1, 2, 3, d.iKitQty ORDER BY 1, 3", kitType.vWorkSpaceID);
        }

        public DataTable GetEmailSetup(EmailSetupDTO setup)
        {
            return DbHelper.Table("SELECT e.*, u.vUserName, u.vEmailID FROM EmailSetup e JOIN UserMst u USING (iUserId) WHERE e.vWorkSpaceID = $1 AND e.vOperation = $2 ORDER BY u.vUserName", setup.vWorkSpaceID, setup.vOperation);
        }

        public DataTable GetUserNameProfileWise(GeneralEmailDTO email)
        {
            return DbHelper.Table("SELECT iUserId, vUserName, vEmailID FROM UserMst WHERE vUserTypeCode = $1 AND cActiveFlag = 'Y' ORDER BY vUserName", email.vUserTypeCode);
        }

        public DataTable InsertEmailSetup(EmailSetupDTO setup)
        {
            // RETURNING * hands back the inserted row, including any values the database fills in.
            return DbHelper.Table("INSERT INTO EmailSetup (vWorkSpaceID, vOperation, iUserId, iModifyBy) VALUES ($1, $2, $3, $4) RETURNING *", setup.vWorkSpaceID, setup.vOperation, setup.iUserId, setup.iModifyBy);
        }
    }
}
