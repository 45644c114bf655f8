/*
 * Plain property holders for study-level records, with no logic of their own. GeneralDTO,
 * ProjectNameDTO, PmsStudyMasterDTO, ExecuteDataTable, StudyProductKitCreationDTO and KiTypeDTO
 * also exist in BusinessDTO_LCS with different properties. Which one a file binds to depends on
 * its using directives, and importing both namespaces makes the bare name ambiguous. When rows are
 * read into these types with DbHelper.List, a property is filled only from a column of the same
 * name and keeps its default on NULL. The column's CLR type must match the property exactly,
 * because the value is set without conversion.
 */
namespace BusinessDTO_ELROLIA
{
    /// <summary>
    /// GeneralDTO, ProjectNameDTO, PmsStudyMasterDTO and AuditTrailScreeningDTO have the same
    /// single property. They are still distinct types and do not convert into one another.
    /// </summary>
    public class GeneralDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class ProjectNameDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class PmsStudyMasterDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    public class AuditTrailScreeningDTO
    {
        public string vWorkSpaceID { get; set; }
    }

    /// <summary>
    /// vColumnValues is an object[]. The BusinessDTO_LCS version of ExecuteDataTable has no such
    /// property.
    /// </summary>
    public class ExecuteDataTable
    {
        public string vTableName { get; set; }
        public string vColumnNames { get; set; }
        public object[] vColumnValues { get; set; }
        public string vWhereCondition { get; set; }
    }

    public class IMPDispensePlanDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vTreatment { get; set; }
        /// <summary>
        /// iPeriod, iDayNo and iDoseNo read 0 when unset, so an unset value cannot be told apart
        /// from an explicit 0.
        /// </summary>
        public int iPeriod { get; set; }
        public int iDayNo { get; set; }
        public int iDoseNo { get; set; }
        public int nProductNo { get; set; }
        public decimal nQty { get; set; }
        public int iModifyBy { get; set; }
    }

    public class AvailableKitDTO
    {
        public string vWorkSpaceID { get; set; }
        public int nKitTypeNo { get; set; }
        public int nSiteNo { get; set; }
    }

    /// <summary>
    /// This type holds both nKitNo as an int and vKitNo as a string. They are set independently,
    /// and nothing here keeps them consistent.
    /// </summary>
    public class StudyProductKitCreationDTO
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nKitTypeNo { get; set; }
        public int nSiteNo { get; set; }
        public int nKitNo { get; set; }
        public string vKitNo { get; set; }
        public int iVisitNo { get; set; }
        public string vVisitName { get; set; }
        public int iKitQty { get; set; }
        public string vSubjectNo { get; set; }
        public string vRandomizationCode { get; set; }
        public int iModifyBy { get; set; }
    }

    /// <summary>
    /// If nMappingNo is passed as the key to DbHelper.Save, its default 0 makes Save insert a new
    /// row. A non-zero value updates the row with that key instead.
    /// </summary>
    public class TreatmentTypeMappingDTO
    {
        public int nMappingNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public string vTreatment { get; set; }
        public int nProductTypeID { get; set; }
        public int iModifyBy { get; set; }
    }

    public class DTOLabelPrint
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nBatchNo { get; set; }
    }

    public class KiTypeDTO
    {
        public int nKitTypeNo { get; set; }
        public string vWorkSpaceID { get; set; }
        public string vKitTypeName { get; set; }
        public int iModifyBy { get; set; }
    }

    public class DTOStudyProductLabel
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nBatchNo { get; set; }
        public string vLabelNo { get; set; }
        public int nSiteNo { get; set; }
        public int iModifyBy { get; set; }
    }

    public class StudyProductDesignDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vTreatment { get; set; }
        public int nProductNo { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PMSRandomizationDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vSubjectNo { get; set; }
        public string vRandomizationCode { get; set; }
        public string vStatus { get; set; }
        public int nSubjectNo { get; set; }
        public int nSubjectVisitNo { get; set; }
        public int iModifyBy { get; set; }
    }

    public class StudyProductMinInventoryDTO
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nSiteNo { get; set; }
        public decimal nMinQty { get; set; }
        public int iModifyBy { get; set; }
    }

    public class StudyProductViewUserTypeDTO
    {
        public string vTableName { get; set; }
        /// <summary>
        /// vUserTypeCode is a string array here, while other types hold a single code string. It is
        /// null until assigned.
        /// </summary>
        public string[] vUserTypeCode { get; set; }
        public int iModifyBy { get; set; }
    }

    public class DTOKitTypeMapping
    {
        public string vWorkSpaceID { get; set; }
        public int nProductNo { get; set; }
        public int nKitTypeNo { get; set; }
        public int iQty { get; set; }
        public int iModifyBy { get; set; }
    }

    public class UpdateRandomizationDetails
    {
        public int nRandomizationNo { get; set; }
        public int nProductTypeID { get; set; }
        public int iModifyBy { get; set; }
    }
}
