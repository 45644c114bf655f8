/*
 * Read queries for studies: randomization lists, kits, labels, dosing, visits, users and audit
 * rows. Each sends one statement through DbHelper and returns a DataTable, a DataSet or a scalar.
 * Most filter by a workspace ID bound as $1. The shared LabelMatrix fragment ties randomization
 * codes to the dosing rows of their treatment for label planning. Visit queries treat rows with
 * cCancelFlag = 'N' as live visits, and several kit and label queries handle nSiteNo = 0 apart
 * from other sites.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsRecordFetchRepository
    {
        /// <summary>
        /// FROM and WHERE shared by the two label queries below. Joining on both vWorkSpaceID and
        /// vTreatment gives one row per randomization code per dosing row of its treatment: a code
        /// in treatment A, which has three dosing rows, appears three times. Callers append their
        /// own SELECT list and ORDER BY or GROUP BY, and must bind the workspace as $1.
        /// </summary>
        private const string LabelMatrix = "FROM Randomization r JOIN DosingDetail d USING (vWorkSpaceID, vTreatment) WHERE r.vWorkSpaceID = $1";

        public DataTable RandomizationDetailData(GeneralDTO _objGeneralDTO)
        {
            return DbHelper.Table("SELECT * FROM Randomization WHERE vWorkSpaceID = $1 ORDER BY nRandomizationNo", _objGeneralDTO.vWorkSpaceID);
        }

        public DataSet AllParentProject(GeneralDTO objGeneralDTO)
        {
            // Returns top-level studies only, those with no parent, and leaves out the current
            // workspace itself.
            return DbHelper.Set("SELECT * FROM StudyMst WHERE vParentWorkSpaceID IS NULL AND vWorkSpaceID <> $1 ORDER BY vProjectNo", objGeneralDTO.vWorkSpaceID);
        }

        public DataSet Get_BlankTableStructure(ExecuteDataTable objExecuteDataTable)
        {
            // The inner scalar casts the name to regclass, so PostgreSQL raises an error if no
            // such table exists and returns the name quoted as needed. WHERE false then returns
            // the table's columns with no rows.
            return DbHelper.Set($"SELECT * FROM {DbHelper.Scalar("SELECT $1::regclass::text", objExecuteDataTable.vTableName)} WHERE false");
        }

        public DataTable GetKitDispensingDtlVisitWise(string vProjectNo)
        {
            return DbHelper.Table("SELECT d.*, k.vKitTypeName FROM KitDispensingDtl d JOIN KitTypeMst k USING (nKitTypeNo) WHERE d.vWorkSpaceID = $1 ORDER BY d.iVisitNo, k.vKitTypeName", vProjectNo);
        }

        public DataTable GetStudyProductViewUserTypeCode(string vtablename)
        {
            return DbHelper.Table("SELECT vUserTypeCode FROM StudyProductViewUserType WHERE vTableName = $1 ORDER BY vUserTypeCode", vtablename);
        }

        public DataTable PrincipalInvestigator()
        {
            return DbHelper.Table("SELECT iUserId, vUserName FROM UserMst WHERE vUserTypeCode = 'PI' AND cActiveFlag = 'Y' ORDER BY vUserName");
        }

        public DataTable PrincipalInvestigatorWorkSpaceMst(GeneralDTO objGeneralDTO)
        {
            // This is an inner join, so a study with no matching iPrincipalInvestigator user
            // returns an empty table.
            return DbHelper.Table("SELECT u.iUserId, u.vUserName FROM StudyMst s JOIN UserMst u ON u.iUserId = s.iPrincipalInvestigator WHERE s.vWorkSpaceID = $1", objGeneralDTO.vWorkSpaceID);
        }

        public DataSet Proc_GetGenrateIPLabelMatrix(IMPDispensePlanDTO objIMPDispensePlanDTO)
        {
            return DbHelper.Set($"SELECT r.vRandomizationCode, d.* {LabelMatrix} ORDER BY r.vRandomizationCode, d.iPeriod, d.iDayNo, d.iDoseNo", objIMPDispensePlanDTO.vWorkSpaceID);
        }

        public DataSet Proc_GetQuantityForGenerateIPLabel(IMPDispensePlanDTO objIMPDispensePlanDTO)
        {
            // Sums over every code-dose row, so each randomization code adds its own dose. For
            // example, two codes in treatment A, each with one dose of 1 for product 5, give nQty
            // 2 for product 5.
            return DbHelper.Set($"SELECT d.nProductNo, sum(d.nQty) AS nQty {LabelMatrix} GROUP BY d.nProductNo ORDER BY d.nProductNo", objIMPDispensePlanDTO.vWorkSpaceID);
        }

        public DataTable Proc_GetAvailableKitNo(AvailableKitDTO _objAvailableKitDTO)
        {
            // Returns only kits that are active and not yet allocated, at exactly the given site.
            return DbHelper.Table("SELECT * FROM StudyProductKitMst WHERE vWorkSpaceID = $1 AND nKitTypeNo = $2 AND nSiteNo = $3 AND cActiveFlag = 'Y' AND cAllocationFlag = 'N' ORDER BY nKitNo",
                _objAvailableKitDTO.vWorkSpaceID, _objAvailableKitDTO.nKitTypeNo, _objAvailableKitDTO.nSiteNo);
        }

        /// <summary>Unallocated kits by type: one table for head office, one by site.</summary>
        public DataSet Proc_GetKitCreationHOandSiteWiseStock(GeneralDTO _objGeneralDTO)
        {
            // Both statements bind the same $1. The first counts nSiteNo = 0 and the second every
            // other site, so the two tables never share a kit.
            return DbHelper.Set(@"SELECT nKitTypeNo, count(*) AS iKitQty FROM StudyProductKitMst WHERE vWorkSpaceID = $1 AND nSiteNo = 0 AND cAllocationFlag = 'N' GROUP BY nKitTypeNo ORDER BY 1;
                SELECT nSiteNo, nKitTypeNo, count(*) AS iKitQty FROM StudyProductKitMst WHERE vWorkSpaceID = $1 AND nSiteNo <> 0 AND cAllocationFlag = 'N' GROUP BY nSiteNo, nKitTypeNo ORDER BY 1, 2", _objGeneralDTO.vWorkSpaceID);
        }

        public DataSet Proc_GetProjectType(ProjectNameDTO _objProjectNameDTO)
        {
            return DbHelper.Set("SELECT vWorkSpaceID, vProjectType FROM StudyMst WHERE vWorkSpaceID = $1", _objProjectNameDTO.vWorkSpaceID);
        }

        public DataSet Proc_GetSiteWiseQtyForKit(StudyProductKitCreationDTO _objStudyProductKitCreationDTO)
        {
            return DbHelper.Set("SELECT nSiteNo, count(*) AS iKitQty FROM StudyProductKitMst WHERE vWorkSpaceID = $1 AND nKitTypeNo = $2 AND cAllocationFlag = 'N' GROUP BY nSiteNo ORDER BY 1",
                _objStudyProductKitCreationDTO.vWorkSpaceID, _objStudyProductKitCreationDTO.nKitTypeNo);
        }

        public DataSet Proc_GetTreatmentTypeMappingAuditTrail(TreatmentTypeMappingDTO _objTreatmentTYpeMapping)
        {
            // A DataTable can belong to only one DataSet, so this throws ArgumentException if the
            // table from DbHelper.Audit already belongs to another DataSet.
            return new DataSet { Tables = { DbHelper.Audit("TreatmentTypeMapping", "nMappingNo", _objTreatmentTYpeMapping.nMappingNo) } };
        }

        public DataTable Proc_GetDoubleBlindedCOUNT(IMPDispensePlanDTO _objIMPDispensePlanDTO)
        {
            // count(*) without GROUP BY gives exactly one row, with 0 when the workspace has no
            // blinded codes.
            return DbHelper.Table("SELECT count(*) AS iCount FROM Randomization WHERE vWorkSpaceID = $1 AND cBlindedFlag = 'Y'", _objIMPDispensePlanDTO.vWorkSpaceID);
        }

        public DataTable Proc_GetDataForLabelPrint(DTOLabelPrint _objDTOLabelPrint)
        {
            // The inner joins drop labels whose product or batch row is missing.
            return DbHelper.Table(@"SELECT l.vLabelNo, p.vProductName, b.vBatchLotNo, b.dExpiryDate FROM StudyProductLabel l JOIN StudyProductMst p USING (nProductNo) JOIN ProductBatchMst b USING (nBatchNo)
                WHERE l.vWorkSpaceID = $1 AND l.nProductNo = $2 AND l.nBatchNo = $3 ORDER BY l.vLabelNo", _objDTOLabelPrint.vWorkSpaceID, _objDTOLabelPrint.nProductNo, _objDTOLabelPrint.nBatchNo);
        }

        public DataTable View_ProjectManager()
        {
            // The inner join leaves out studies that have no matching iProjectManager user.
            return DbHelper.Table("SELECT s.vWorkSpaceID, s.vProjectNo, u.iUserId, u.vUserName FROM StudyMst s JOIN UserMst u ON u.iUserId = s.iProjectManager ORDER BY s.vProjectNo");
        }

        public DataTable Proc_GetProductTypeforKitCreationOther(string vWorkSpaceID)
        {
            // Returns only product types that at least one product of the workspace uses.
            return DbHelper.Table("SELECT * FROM ProductTypeMst WHERE nProductTypeID IN (SELECT nProductTypeID FROM StudyProductMst WHERE vWorkSpaceID = $1) ORDER BY vProductType", vWorkSpaceID);
        }

        public DataSet Proc_GetKitTypeWithouMapping(KiTypeDTO _objKitTypeDTO)
        {
            // NOT EXISTS checks mappings in any workspace, not just this one. Its empty select
            // list is valid in PostgreSQL.
            return DbHelper.Set("SELECT * FROM KitTypeMst k WHERE vWorkSpaceID = $1 AND NOT EXISTS (SELECT FROM StudyProductKitTypeMapping m WHERE m.nKitTypeNo = k.nKitTypeNo) ORDER BY nKitTypeNo", _objKitTypeDTO.vWorkSpaceID);
        }

        public DataSet GetVisitMappingProjectWise(string vWorkSpaceiD)
        {
            return DbHelper.Set("SELECT DISTINCT iVisitNo, vVisitName FROM KitDispensingDtl WHERE vWorkSpaceID = $1 ORDER BY iVisitNo", vWorkSpaceiD);
        }

        public DataTable GetKitTypeNumber(string vWorkSpaceID)
        {
            return DbHelper.Table("SELECT nKitTypeNo, vKitTypeName FROM KitTypeMst WHERE vWorkSpaceID = $1 ORDER BY nKitTypeNo", vWorkSpaceID);
        }

        public DataTable Proc_StudyProductLabelStockHoAndSite(DTOStudyProductLabel _objDTOStudyProductLabel)
        {
            // Returns one row per site that holds labels for the product, site 0 included.
            return DbHelper.Table("SELECT nSiteNo, count(*) AS iLabelQty FROM StudyProductLabel WHERE vWorkSpaceID = $1 AND nProductNo = $2 GROUP BY nSiteNo ORDER BY 1", _objDTOStudyProductLabel.vWorkSpaceID, _objDTOStudyProductLabel.nProductNo);
        }

        public DataTable Proc_GetAvailableProductLabelNo(PmsStudyProductReceiptDTO _objPmsStudyProductReceiptDTO)
        {
            // Keeps labels with nSiteNo 0, the same value that the head-office kit query above
            // counts apart from the sites.
            return DbHelper.Table("SELECT nLabelNo, vLabelNo FROM StudyProductLabel WHERE vWorkSpaceID = $1 AND nProductNo = $2 AND nBatchNo = $3 AND nSiteNo = 0 ORDER BY vLabelNo",
                _objPmsStudyProductReceiptDTO.vWorkSpaceID, _objPmsStudyProductReceiptDTO.nProductNo, _objPmsStudyProductReceiptDTO.nBatchNo);
        }

        public DataTable Proc_GetStudyProductDesignMst(StudyProductDesignDTO _objStudyProductDesignDTO)
        {
            return DbHelper.Table("SELECT d.*, p.vProductName FROM StudyProductDesign d JOIN StudyProductMst p USING (nProductNo) WHERE d.vWorkSpaceID = $1 ORDER BY d.vTreatment", _objStudyProductDesignDTO.vWorkSpaceID);
        }

        public DataTable Proc_GetProductLabelStock(StudyProductKitCreationDTO _objStudyProductKitCreationDTO)
        {
            return DbHelper.Table("SELECT nBatchNo, count(*) AS iLabelQty FROM StudyProductLabel WHERE vWorkSpaceID = $1 AND nProductNo = $2 AND nSiteNo = $3 GROUP BY nBatchNo ORDER BY 1",
                _objStudyProductKitCreationDTO.vWorkSpaceID, _objStudyProductKitCreationDTO.nProductNo, _objStudyProductKitCreationDTO.nSiteNo);
        }

        public DataTable Proc_GetCodeUnblindData(StudyProductKitCreationDTO _objStudyProductKitCreationDTO)
        {
            return DbHelper.Table("SELECT vRandomizationCode, vTreatment FROM Randomization WHERE vWorkSpaceID = $1 AND vRandomizationCode = $2", _objStudyProductKitCreationDTO.vWorkSpaceID, _objStudyProductKitCreationDTO.vRandomizationCode);
        }

        /// <summary>'Y' when the from-location holds at least the quantity of the product batch, else 'N'.</summary>
        public string CheckAvailableStock(PmsStudyProductReceiptDTO objProductreceipt)
        {
            // coalesce turns "no ledger rows" into 0, so a request of 0 gives 'Y' and any positive
            // request gives 'N'. With rows of 10 and -4 the sum is 6, so a request of 5 gives 'Y'
            // and 7 gives 'N'. The sum is not limited by workspace.
            return (string)DbHelper.Scalar("SELECT CASE WHEN coalesce(sum(nQty), 0) >= $4 THEN 'Y' ELSE 'N' END FROM StockLedger WHERE nProductNo = $1 AND nBatchNo = $2 AND nStorageLocationNo = $3",
                objProductreceipt.nProductNo, objProductreceipt.nBatchNo, objProductreceipt.nFromStorageLocationNo, objProductreceipt.nQty);
        }

        public bool CheckOldPassword(string userid, string usertypecode, string newPassword)
        {
            // The LEFT JOIN keeps users without history rows. For them h.vPassword is null, and IN
            // with a null and no match yields null, which WHERE treats as false, so only the
            // current password counts. The result is true when newPassword equals the current
            // password or any stored past password for that user id and type. userid must parse as
            // an int, or PostgreSQL raises an error.
            return (bool)DbHelper.Scalar("SELECT EXISTS (SELECT FROM UserMst u LEFT JOIN PasswordHistory h USING (iUserId) WHERE u.iUserId = $1::int AND u.vUserTypeCode = $2 AND $3 IN (u.vPassword, h.vPassword))",
                userid, usertypecode, newPassword);
        }

        public DataTable Proc_GetNextVisitName(PMSRandomizationDTO _ObjPMSRandomizationDTO)
        {
            // Takes the lowest visit above the subject's highest non-cancelled visit; coalesce
            // makes that highest value 0 for a new subject, which yields the first visit. For
            // example, with visits 1 and 2 live and 3 cancelled, the max is 2, so visit 3 comes
            // back. The table is empty when no visit is left.
            return DbHelper.Table(@"SELECT DISTINCT iVisitNo, vVisitName FROM KitDispensingDtl WHERE vWorkSpaceID = $1 AND iVisitNo >
                (SELECT coalesce(max(iVisitNo), 0) FROM SubjectVisit WHERE vWorkSpaceID = $1 AND vSubjectNo = $2 AND cCancelFlag = 'N') ORDER BY iVisitNo LIMIT 1", _ObjPMSRandomizationDTO.vWorkSpaceID, _ObjPMSRandomizationDTO.vSubjectNo);
        }

        public DataTable GetScreeningAuditTrail(AuditTrailScreeningDTO ObjAuditTrailDTO)
        {
            return DbHelper.Table("SELECT * FROM SubjectMst_History WHERE vWorkSpaceID = $1 AND vStatus = 'Screening' ORDER BY dModifyOn", ObjAuditTrailDTO.vWorkSpaceID);
        }

        public DataTable Proc_GetPreviousVisitData(PMSRandomizationDTO _ObjPMSRandomizationDTO)
        {
            // Returns the latest live visit only, or an empty table when the subject has none.
            return DbHelper.Table("SELECT * FROM SubjectVisit WHERE vWorkSpaceID = $1 AND vSubjectNo = $2 AND cCancelFlag = 'N' ORDER BY iVisitNo DESC LIMIT 1", _ObjPMSRandomizationDTO.vWorkSpaceID, _ObjPMSRandomizationDTO.vSubjectNo);
        }

        public string Proc_CancelPatientVisit(PMSRandomizationDTO ObjAuditTrailDTO)
        {
            // Returns the visit key from RETURNING. When no row matches, Convert.ToString turns a
            // null or DBNull scalar into an empty string.
            return Convert.ToString(DbHelper.Scalar("UPDATE SubjectVisit SET cCancelFlag = 'Y', iModifyBy = $2, dModifyOn = clock_timestamp() WHERE nSubjectVisitNo = $1 RETURNING nSubjectVisitNo",
                ObjAuditTrailDTO.nSubjectVisitNo, ObjAuditTrailDTO.iModifyBy));
        }

        public DataTable Proc_AuditTrailOfSubject(PMSRandomizationDTO ObjAuditTrailDTO)
        {
            return DbHelper.Audit("SubjectMst", "nSubjectNo", ObjAuditTrailDTO.nSubjectNo);
        }
    }
}
