
/*
 * Inputs for the stock-transaction flow of PmsProductReceiptRepository. One
 * PmsStudyProductReceiptDTO feeds the header insert, the transport detail, the ledger rows and the
 * rights query. The smaller types carry a transaction number with remarks, a user, a flag or a
 * file for the QA, review, approval, document and lookup calls.
 */
namespace BusinessDTO_ELROLIA
{
    /// <summary>A stock transaction moving a product batch out of one location and into another (0: none).</summary>
    public class PmsStudyProductReceiptDTO
    {
        /// <summary>
        /// The header insert ignores this value and always inserts. The detail, ledger and rights
        /// calls filter on it, so it must hold the header's returned key before they run.
        /// </summary>
        public int nTransactionNo { get; set; }
        public string vTransactionType { get; set; }
        public string vWorkSpaceID { get; set; }
        public string vToWorkSpaceID { get; set; }
        public string vRefDocNo { get; set; }
        public int nTransporterNo { get; set; }
        public string vTransportMode { get; set; }
        public int nProductNo { get; set; }
        public int nBatchNo { get; set; }
        public int nFromStorageLocationNo { get; set; }
        public int nToStorageLocationNo { get; set; }
        /// <summary>
        /// This value is written as -nQty at the from-location and +nQty at the to-location. For
        /// example, 5 moved from location 3 to location 7 gives ledger rows (3, -5) and (7, 5).
        /// </summary>
        public decimal nQty { get; set; }
        public string vRemarks { get; set; }
        /// <summary>
        /// The rights query also uses this as the acting user and compares it with iQABy and
        /// iReviewBy.
        /// </summary>
        public int iModifyBy { get; set; }
    }

    public class ProductReceiptSelectioNData
    {
        public int nTransactionNo { get; set; }
        /// <summary>
        /// A value of 'Y' approves the transaction. Any other value makes
        /// InsertReviewerApprovedRejected set cRejectedFlag to 'Y'.
        /// </summary>
        public string cApprovedFlag { get; set; }
        public string vRemarks { get; set; }
        public int iModifyBy { get; set; }
    }

    public class ProductReceiptReviewData
    {
        public int nTransactionNo { get; set; }
        public string vRemarks { get; set; }
        public int iModifyBy { get; set; }
    }

    public class ProjectDetailDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class ProductBatchExpiryDate
    {
        public int nProductNo { get; set; }
        public string vBatchLotNo { get; set; }
    }

    public class Request
    {
        public int nTransactionNo { get; set; }
    }

    public class DTOUploadFileData
    {
        public int nDocumentNo { get; set; }
        public int nTransactionNo { get; set; }
        public string vFileName { get; set; }
        public string vFilePath { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsStockReportDTO
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nStorageLocationNo { get; set; }
    }
}
