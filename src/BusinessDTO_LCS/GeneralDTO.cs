/*
 * Request shapes that carry a workspace, subject, transaction, setting or table key into queries.
 * Most have one to three properties. combinational and PmsLineClearanceDTO hold fuller records,
 * each with a numeric key and iModifyBy. Several names here also exist in BusinessDTO_ELROLIA with
 * more properties, so the using directive decides which shape a file gets.
 */
namespace BusinessDTO_LCS
{
    public class PmsReasonMstDTO
    {
        public int nOperationNo { get; set; }
    }

    public class PmsStorageAreaDTO
    {
        public int nStorageLocationNo { get; set; }
    }

    public class ProductBatchDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class ProjectNameDTO
    {
        public string vProjectNo { get; set; }
    }

    public class SetProjectDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vSetting { get; set; }
        public string vValue { get; set; }
        public int iModifyBy { get; set; }
    }

    public class ProductVerificationQty
    {
        public int nTransactionNo { get; set; }
    }

    /// <summary>
    /// This version has no vColumnValues; the BusinessDTO_ELROLIA ExecuteDataTable has one.
    /// </summary>
    public class ExecuteDataTable
    {
        public string vTableName { get; set; }
        public string vColumnNames { get; set; }
        public string vWhereCondition { get; set; }
    }

    /// <summary>
    /// This version has only a workspace and a subject. The BusinessDTO_ELROLIA type of the same
    /// name carries the full kit record.
    /// </summary>
    public class StudyProductKitCreationDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vSubjectNo { get; set; }
    }

    /// <summary>
    /// If these values go to DbHelper.Audit, the table and key column are spliced into the SQL text
    /// and the query reads the table's _History table. The key value is compared in text form, so
    /// "42" matches 42 but " 42" does not.
    /// </summary>
    public class AuditTrailDTO
    {
        public string vTableName { get; set; }
        public string vKeyColumn { get; set; }
        public string vKeyValue { get; set; }
    }

    public class SameUserTransaction
    {
        public int nTransactionNo { get; set; }
        public int iUserId { get; set; }
    }

    public class vActivity
    {
        public int iDayNo { get; set; }
        public int iDoseNo { get; set; }
    }

    public class PmsProductDispenseDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vSubjectNo { get; set; }
        public string vBarcode { get; set; }
    }

    public class DispenseAuthorizationforBlindedStudy
    {
        public string vWorkSpaceID { get; set; }
        public string vSubjectNo { get; set; }
    }

    /// <summary>
    /// PmsProductReceiptRepository imports BusinessDTO_ELROLIA and uses that namespace's type of
    /// this name. This one lacks cApprovedFlag and vRemarks.
    /// </summary>
    public class ProductReceiptSelectioNData
    {
        public int nTransactionNo { get; set; }
        public int iModifyBy { get; set; }
    }

    public class combinational
    {
        /// <summary>
        /// Used as a DbHelper.Save key, nCombinationalNo left at 0 inserts and a non-zero value
        /// updates. nQty is a decimal, so fractional quantities pass through.
        /// </summary>
        public int nCombinationalNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public string vSubjectNo { get; set; }
        public int iPeriod { get; set; }
        public int iDayNo { get; set; }
        public int iDoseNo { get; set; }
        public int nProductNo { get; set; }
        public int nBatchNo { get; set; }
        public int nStorageLocationNo { get; set; }
        public decimal nQty { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsLineClearanceDTO
    {
        public int nLineClearanceNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public string vArea { get; set; }
        public string vRemarks { get; set; }
        public int iModifyBy { get; set; }
    }
}
