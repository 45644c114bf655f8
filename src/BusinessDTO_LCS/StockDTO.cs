/*
 * Property holders for study products, batches, receipts, dispatch, reports, email setup and
 * unused-IMP returns. System is imported for DateTime. The DateTime properties are non-nullable,
 * so an unset date reads DateTime.MinValue rather than null and goes to the database as that value
 * if passed. Quantities are decimal and keys are int, so a key left at 0 makes DbHelper.Save
 * insert.
 */
using System;

namespace BusinessDTO_LCS
{
    public class PmsStudyProductDTO
    {
        public int nProductNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public string vProductName { get; set; }
        public int nProductTypeID { get; set; }
        public int nUnitofStockID { get; set; }
        public string cVerifiedFlag { get; set; }
        public DateTime dApprovalDate { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
        /// <summary>
        /// DbHelper.Save's update already sets dModifyOn to clock_timestamp(). Listing dModifyOn
        /// among its columns as well would assign the column twice, which PostgreSQL rejects.
        /// </summary>
        public DateTime dModifyOn { get; set; }
    }

    public class CProjectNo
    {
        public string vWorkSpaceID { get; set; }
        public string vProjectNo { get; set; }
    }

    public class ProductTransferDetail
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nStorageLocationNo { get; set; }
    }

    public class PmsProductBatchDTO
    {
        public int nBatchNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public string vBatchLotNo { get; set; }
        /// <summary>
        /// PmsProductReceiptRepository.GetExpiryDateRepository reads this column back from
        /// ProductBatchMst by product number and batch lot text.
        /// </summary>
        public DateTime dExpiryDate { get; set; }
        public int iModifyBy { get; set; }
    }

    public class ProjectDispatchDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class ProjectDetailDTO
    {
        public string vWorkSpaceID { get; set; }
        public int nSiteNo { get; set; }
    }

    /// <summary>
    /// A trimmed counterpart of the BusinessDTO_ELROLIA receipt type, with no to-location,
    /// transaction type or transport fields.
    /// </summary>
    public class PmsStudyProductReceiptDTO
    {
        public int nTransactionNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nBatchNo { get; set; }
        public int nFromStorageLocationNo { get; set; }
        public decimal nQty { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PrintDTO
    {
        public int nTransactionNo { get; set; }
    }

    public class PmsTransaction
    {
        public string vWorkSpaceID { get; set; }
        public string vTransactionType { get; set; }
    }

    /// <summary>
    /// dFromDate and dToDate are independent values. Nothing here checks that the range runs
    /// forward.
    /// </summary>
    public class GeneralReportDTO
    {
        public string vWorkSpaceID { get; set; }
        public DateTime dFromDate { get; set; }
        public DateTime dToDate { get; set; }
    }

    public class KiTypeDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class EmailSetupDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vOperation { get; set; }
        public int iUserId { get; set; }
        public int iModifyBy { get; set; }
    }

    public class GeneralEmailDTO
    {
        public string vUserTypeCode { get; set; }
    }

    public class PmsUnUsedIMPDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vSubjectNo { get; set; }
        public int nProductNo { get; set; }
        public int nBatchNo { get; set; }
        public int nStorageLocationNo { get; set; }
        public decimal nQty { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsUnusedIMPDashboard
    {
        public string vWorkSpaceID { get; set; }
    }

    public class IMPOuterLabel
    {
        public string vWorkSpaceID { get; set; }
        public string vLabelNo { get; set; }
    }
}
