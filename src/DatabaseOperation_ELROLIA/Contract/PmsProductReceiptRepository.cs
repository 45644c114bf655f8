/*
 * Data access for stock transactions between storage locations. It covers a ProductTransactionHdr
 * header, transport detail, signed StockLedger rows, attached documents, and QA, review and
 * approval flags on the header. The header insert returns the transaction number that every later
 * call keys on, so it runs first. All flag changes go through one shared UPDATE in Workflow, and
 * GetPmsProductReceiptWorkflowRights reads the flags back for a given user. Those updates match on
 * the transaction number alone. Storage, product and batch-lot lookups are handed to a new
 * PmsQualityCheckRepository on each call.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsProductReceiptRepository
    {
        public DataTable GetProjectNoRepo()
        {
            return DbHelper.Table("SELECT vWorkSpaceID, vProjectNo FROM StudyMst ORDER BY vProjectNo");
        }

        public DataTable GetStorageNameRepo()
        {
            return new PmsQualityCheckRepository().ToStorageLocationMaster();
        }

        public DataTable GetProductNameRepo(string projectno)
        {
            return new PmsQualityCheckRepository().GetProductNameRepoMaster(projectno);
        }

        /// <summary>
        /// This passes productid before projectid, the reverse of this method's own parameter
        /// order.
        /// </summary>
        public DataTable GetBatchLotNoRepo(string projectid, string productid)
        {
            return new PmsQualityCheckRepository().GetBatchLotNo(productid, projectid);
        }

        public string InsertDataPmsStudyProductHeader(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            // The key 0 makes Save always insert a new header, whatever nTransactionNo the DTO
            // holds. Save returns the new nTransactionNo as text.
            return DbHelper.Save("ProductTransactionHdr", "nTransactionNo", 0, "vTransactionType,vWorkSpaceID,vToWorkSpaceID,vRefDocNo,vRemarks,iModifyBy",
                ObjProductReceiptMaster.vTransactionType, ObjProductReceiptMaster.vWorkSpaceID, ObjProductReceiptMaster.vToWorkSpaceID, ObjProductReceiptMaster.vRefDocNo, ObjProductReceiptMaster.vRemarks, ObjProductReceiptMaster.iModifyBy);
        }

        public string InsertDataProductTransactionDtl(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            // This also always inserts and returns the new nTransactionDtlNo. nTransactionNo must
            // already hold the header's key.
            return DbHelper.Save("ProductTransactionDtl", "nTransactionDtlNo", 0, "nTransactionNo,nTransporterNo,vTransportMode,iModifyBy",
                ObjProductReceiptMaster.nTransactionNo, ObjProductReceiptMaster.nTransporterNo, ObjProductReceiptMaster.vTransportMode, ObjProductReceiptMaster.iModifyBy);
        }

        /// <summary>
        /// Writes the quantity into the stock ledger under the header's transaction: out of the
        /// from-location and into the to-location, where each is given.
        /// </summary>
        public string InsertDataPmsStudyProductDetails(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            // The header is cross-joined with two candidate rows, (from, -qty) and (to, +qty), and
            // any row whose location is 0 is dropped. For example, 5 from 3 to 7 writes (3, -5)
            // and (7, 5), while from 0 to 7 writes only (7, 5). Transaction type and workspace
            // come from the header, not the DTO. Scalar returns a single nLedgerNo even when two
            // rows go in. It returns an empty string when none do, as with a missing header or
            // both locations 0.
            return Convert.ToString(DbHelper.Scalar(@"INSERT INTO StockLedger (nTransactionNo, vTransactionType, vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo, nQty, iModifyBy)
                SELECT h.nTransactionNo, h.vTransactionType, h.vWorkSpaceID, $2, $3, m.nStorageLocationNo, m.nQty, $7
                FROM ProductTransactionHdr h, (VALUES ($4, -$6), ($5, $6)) m (nStorageLocationNo, nQty) WHERE h.nTransactionNo = $1 AND m.nStorageLocationNo <> 0 RETURNING nLedgerNo",
                ObjProductReceiptMaster.nTransactionNo, ObjProductReceiptMaster.nProductNo, ObjProductReceiptMaster.nBatchNo, ObjProductReceiptMaster.nFromStorageLocationNo,
                ObjProductReceiptMaster.nToStorageLocationNo, ObjProductReceiptMaster.nQty, ObjProductReceiptMaster.iModifyBy));
        }

        public string InsertProductReciptDocuments(List<DTOUploadFileData> ObjUploadFileData)
        {
            // Each file gets its own INSERT inside one transaction. If any insert throws, Commit
            // is never reached and the disposed transaction rolls every file row back. The method
            // returns the count of inserted rows as text, which is "0" for an empty list.
            return DbHelper.Batch("INSERT INTO DocumentMst (nTransactionNo, vFileName, vFilePath, iModifyBy) VALUES ($1, $2, $3, $4) RETURNING *",
                ObjUploadFileData.Select(file => new object[] { file.nTransactionNo, file.vFileName, file.vFilePath, file.iModifyBy })).Rows.Count.ToString();
        }

        public string DeleteProductReciptDocuments(DTOUploadFileData ObjUploadFileData)
        {
            // Returns the deleted document number, or an empty string when no row had it.
            return Convert.ToString(DbHelper.Scalar("DELETE FROM DocumentMst WHERE nDocumentNo = $1 RETURNING nDocumentNo", ObjUploadFileData.nDocumentNo));
        }

        public DataTable ProductReceiptDataRepository(ProjectDetailDTO ProjectDetailDTO)
        {
            // The 'Receipt' match is exact and case-sensitive, so only headers saved with that
            // type text appear. The archive query below works the same way with 'Archive'.
            return DbHelper.Table("SELECT * FROM ProductTransactionHdr WHERE vTransactionType = 'Receipt' AND vWorkSpaceID = $1 ORDER BY nTransactionNo", ProjectDetailDTO.vWorkSpaceID);
        }

        public DataTable PmsDocumentsRepository(Request ObjRequest)
        {
            return DbHelper.Table("SELECT * FROM DocumentMst WHERE nTransactionNo = $1 ORDER BY nDocumentNo", ObjRequest.nTransactionNo);
        }

        public DataTable ProductArchiveDataRepository(ProjectDetailDTO ProjectDetailDTO)
        {
            return DbHelper.Table("SELECT * FROM ProductTransactionHdr WHERE vTransactionType = 'Archive' AND vWorkSpaceID = $1 ORDER BY nTransactionNo", ProjectDetailDTO.vWorkSpaceID);
        }

        public DataTable GetExpiryDateRepository(ProductBatchExpiryDate ProductBatchExpiryDate)
        {
            // This returns no row when the lot is unknown. It returns several rows if the same lot
            // text exists more than once for the product.
            return DbHelper.Table("SELECT dExpiryDate FROM ProductBatchMst WHERE nProductNo = $1 AND vBatchLotNo = $2", ProductBatchExpiryDate.nProductNo, ProductBatchExpiryDate.vBatchLotNo);
        }

        public DataTable StudyProductSelectionDataRepository(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            // The inner join drops ledger rows whose product is missing from StudyProductMst. The
            // left join keeps rows with no matching batch, leaving vBatchLotNo and dExpiryDate
            // null. A move shows both its negative and its positive row.
            return DbHelper.Table(@"SELECT l.*, p.vProductName, b.vBatchLotNo, b.dExpiryDate FROM StockLedger l JOIN StudyProductMst p USING (nProductNo)
                LEFT JOIN ProductBatchMst b USING (nBatchNo) WHERE l.nTransactionNo = $1 ORDER BY l.nLedgerNo", ProductReceiptSelectioNData.nTransactionNo);
        }

        public DataTable GetProductReceiptAuditRepository(string nTransactioNo)
        {
            // The string key is compared with the header key's text form, so "42" finds
            // transaction 42 but " 42" does not.
            return DbHelper.Audit("ProductTransactionHdr", "nTransactionNo", nTransactioNo);
        }

        public string InsertPmsProductReceiptDtlQA(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            // Marks QA done and stores the acting user in iQABy. The rights query later checks
            // that the reviewer is a different user.
            return Workflow("", "cQAFlag = 'Y', iQABy = $3", ProductReceiptSelectioNData.nTransactionNo, ProductReceiptSelectioNData.vRemarks, ProductReceiptSelectioNData.iModifyBy);
        }

        public string InsertPmsProductReceiptDtlReview(ProductReceiptReviewData ObjProductReceiptReviewData)
        {
            // Marks review done and stores the user in iReviewBy. The rights query later requires
            // a different user to approve.
            return Workflow("", "cReviewFlag = 'Y', iReviewBy = $3", ObjProductReceiptReviewData.nTransactionNo, ObjProductReceiptReviewData.vRemarks, ObjProductReceiptReviewData.iModifyBy);
        }

        public string InsertPmsProductReceiptDtlQARejected(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            // Sets QA and rejection together. After this, all three rights come back false for
            // every user.
            return Workflow("", "cQAFlag = 'Y', cRejectedFlag = 'Y', iQABy = $3", ProductReceiptSelectioNData.nTransactionNo, ProductReceiptSelectioNData.vRemarks, ProductReceiptSelectioNData.iModifyBy);
        }

        /// <summary>
        /// What the user may do next on the transaction: QA while it is open, review after QA by
        /// another user, approval after review by another user; nothing once rejected or approved.
        /// </summary>
        public DataTable GetPmsProductReceiptWorkflowRights(PmsStudyProductReceiptDTO ObjProductReceipt)
        {
            // Each right is a boolean column on the single header row. For example, with cQAFlag
            // 'Y', cReviewFlag 'N', cRejectedFlag 'N' and iQABy 12, user 12 gets bReview false and
            // user 15 gets true. An unknown transaction gives an empty table.
            return DbHelper.Table(@"SELECT nTransactionNo, cQAFlag = 'N' AND cRejectedFlag = 'N' AS bQA,
                cQAFlag = 'Y' AND cReviewFlag = 'N' AND cRejectedFlag = 'N' AND iQABy <> $2 AS bReview,
                cReviewFlag = 'Y' AND cApprovedFlag = 'N' AND cRejectedFlag = 'N' AND iReviewBy <> $2 AS bApprove
                FROM ProductTransactionHdr WHERE nTransactionNo = $1", ObjProductReceipt.nTransactionNo, ObjProductReceipt.iModifyBy);
        }

        /// <summary>The reviewer approves (cApprovedFlag 'Y') or rejects the transaction.</summary>
        public string InsertReviewerApprovedRejected(ProductReceiptSelectioNData ObjProductReceiptSelectioNData)
        {
            // $4 is the flag. 'Y' sets approved and clears rejected. Any other value is stored in
            // cApprovedFlag as given and sets cRejectedFlag to 'Y'. The only user column written
            // is iModifyBy.
            return Workflow("", "cApprovedFlag = $4, cRejectedFlag = CASE WHEN $4 = 'Y' THEN 'N' ELSE 'Y' END", ObjProductReceiptSelectioNData.nTransactionNo, ObjProductReceiptSelectioNData.vRemarks,
                ObjProductReceiptSelectioNData.iModifyBy, ObjProductReceiptSelectioNData.cApprovedFlag);
        }

        /// <summary>
        /// Sets workflow flags on a transaction header ($1 its no, $2 remarks, $3 user) where the
        /// condition also holds.
        /// </summary>
        internal static string Workflow(string condition, string flags, params object[] args)
        {
            // flags and condition are spliced into the SQL text. The transaction number, remarks,
            // user and any further values go in as $1, $2, $3 and onward, so flags may refer to $3
            // or $4. Every call overwrites vRemarks. The method returns the transaction number, or
            // an empty string when no header matched.
            return Convert.ToString(DbHelper.Scalar($"UPDATE ProductTransactionHdr SET {flags}, vRemarks = $2, iModifyBy = $3, dModifyOn = clock_timestamp() WHERE nTransactionNo = $1 {condition} RETURNING nTransactionNo", args));
        }
    }
}
