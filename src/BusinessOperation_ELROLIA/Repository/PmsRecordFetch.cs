/*
 * Serves queries and a few actions for randomization, kits, labels, visits, subjects and related
 * masters by forwarding each call to one PmsRecordFetchRepository created in the constructor.
 * Every method returns the repository's DataTable, DataSet, string or bool without change, so the
 * repository method it names sets the shape of the result entirely. Arguments, whether DTOs or
 * plain strings, are passed through in their declared order. There is no validation, default or
 * exception handling here, and nothing is cached between calls.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsRecordFetch
    {
        /// <summary>
        /// Set once in the constructor; every method below goes through this same instance.
        /// </summary>
        private PmsRecordFetchRepository _PmsRecordFetchRepository;
        public PmsRecordFetch()
        {
            _PmsRecordFetchRepository = new PmsRecordFetchRepository();
        }

        public DataTable RandomizationDetailData(GeneralDTO _objGeneralDTO)
        {
            return _PmsRecordFetchRepository.RandomizationDetailData(_objGeneralDTO);
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so one call can bring back several tables;
        /// the repository decides their number and order.
        /// </summary>
        public DataSet AllParentProject(GeneralDTO objGeneralDTO)
        {
            return _PmsRecordFetchRepository.AllParentProject(objGeneralDTO);
        }

        public DataSet Get_BlankTableStructure(ExecuteDataTable objExecuteDataTable)
        {
            return _PmsRecordFetchRepository.Get_BlankTableStructure(objExecuteDataTable);
        }

        public DataTable GetKitDispensingDtlVisitWise(string vProjectNo)
        {
            return _PmsRecordFetchRepository.GetKitDispensingDtlVisitWise(vProjectNo);
        }
        public DataTable GetStudyProductViewUserTypeCode(string vtablename)
        {
            return _PmsRecordFetchRepository.GetStudyProductViewUserTypeCode(vtablename);
        }
        public DataTable PrincipalInvestigator()
        {
            return _PmsRecordFetchRepository.PrincipalInvestigator();
        }
        public DataTable PrincipalInvestigatorWorkSpaceMst(GeneralDTO objGeneralDTO)
        {
            return _PmsRecordFetchRepository.PrincipalInvestigatorWorkSpaceMst(objGeneralDTO);
        }
        /// <summary>
        /// The two IP label methods take the same IMPDispensePlanDTO type, so one populated DTO can
        /// feed both; each still makes its own repository call.
        /// </summary>
        public DataSet Proc_GetGenrateIPLabelMatrix(IMPDispensePlanDTO objIMPDispensePlanDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetGenrateIPLabelMatrix(objIMPDispensePlanDTO);

        }

        public DataSet Proc_GetQuantityForGenerateIPLabel(IMPDispensePlanDTO objIMPDispensePlanDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetQuantityForGenerateIPLabel(objIMPDispensePlanDTO);

        }
        public DataTable Proc_GetAvailableKitNo(AvailableKitDTO _objAvailableKitDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetAvailableKitNo(_objAvailableKitDTO);

        }
        public DataSet Proc_GetKitCreationHOandSiteWiseStock(GeneralDTO _objGeneralDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetKitCreationHOandSiteWiseStock(_objGeneralDTO);

        }
        public DataSet Proc_GetProjectType(ProjectNameDTO _objProjectNameDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetProjectType(_objProjectNameDTO);

        }
        public DataSet Proc_GetSiteWiseQtyForKit(StudyProductKitCreationDTO _objStudyProductKitCreationDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetSiteWiseQtyForKit(_objStudyProductKitCreationDTO);

        }
        public DataSet Proc_GetTreatmentTypeMappingAuditTrail(TreatmentTypeMappingDTO _objTreatmentTYpeMapping)
        {
            return _PmsRecordFetchRepository.Proc_GetTreatmentTypeMappingAuditTrail(_objTreatmentTYpeMapping);

        }
        /// <summary>
        /// Despite the name, the result is a DataTable rather than a number, and it is returned
        /// exactly as the repository builds it.
        /// </summary>
        public DataTable Proc_GetDoubleBlindedCOUNT(IMPDispensePlanDTO _objIMPDispensePlanDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetDoubleBlindedCOUNT(_objIMPDispensePlanDTO);

        }
        public DataTable Proc_GetDataForLabelPrint(DTOLabelPrint _objDTOLabelPrint)
        {
            return _PmsRecordFetchRepository.Proc_GetDataForLabelPrint(_objDTOLabelPrint);

        }
        public DataTable View_ProjectManager()
        {
            return _PmsRecordFetchRepository.View_ProjectManager();

        }
        /// <summary>
        /// The string workspace IDs here, in GetVisitMappingProjectWise and in GetKitTypeNumber are
        /// not parsed or trimmed before forwarding.
        /// </summary>
        public DataTable Proc_GetProductTypeforKitCreationOther(string vWorkSpaceID)
        {
            return _PmsRecordFetchRepository.Proc_GetProductTypeforKitCreationOther(vWorkSpaceID);

        }
        public DataSet Proc_GetKitTypeWithouMapping(KiTypeDTO _objKitTypeDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetKitTypeWithouMapping(_objKitTypeDTO);

        }
        public DataSet GetVisitMappingProjectWise(string vWorkSpaceiD)
        {
            return _PmsRecordFetchRepository.GetVisitMappingProjectWise(vWorkSpaceiD);

        }
        public DataTable GetKitTypeNumber(string vWorkSpaceID)
        {
            return _PmsRecordFetchRepository.GetKitTypeNumber(vWorkSpaceID);

        }

        /// <summary>
        /// The label stock DTO is forwarded without checks, and the single DataTable comes back
        /// unchanged.
        /// </summary>
        public DataTable Proc_StudyProductLabelStockHoAndSite(DTOStudyProductLabel _objDTOStudyProductLabel)
        {
            return _PmsRecordFetchRepository.Proc_StudyProductLabelStockHoAndSite(_objDTOStudyProductLabel);

        }

        public DataTable Proc_GetAvailableProductLabelNo(PmsStudyProductReceiptDTO _objPmsStudyProductReceiptDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetAvailableProductLabelNo(_objPmsStudyProductReceiptDTO);

        }

        /// <summary>
        /// This method and the next two take design or kit creation DTOs and each return one
        /// DataTable from the matching repository method.
        /// </summary>
        public DataTable Proc_GetStudyProductDesignMst(StudyProductDesignDTO _objStudyProductDesignDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetStudyProductDesignMst(_objStudyProductDesignDTO);
        }
        public DataTable Proc_GetProductLabelStock(StudyProductKitCreationDTO _objStudyProductKitCreationDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetProductLabelStock(_objStudyProductKitCreationDTO);
        }

        public DataTable Proc_GetCodeUnblindData(StudyProductKitCreationDTO _objStudyProductKitCreationDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetCodeUnblindData(_objStudyProductKitCreationDTO);
        }

        /// <summary>
        /// The repository defines what the returned string means; this method does not inspect it.
        /// </summary>
        public string CheckAvailableStock(PmsStudyProductReceiptDTO objProductreceipt)
        {
            return _PmsRecordFetchRepository.CheckAvailableStock(objProductreceipt); 
        }
        /// <summary>
        /// Hands userid, usertypecode and newPassword to the repository in that order and returns
        /// its bool; the password text is not hashed or altered in this method.
        /// </summary>
        public bool CheckOldPassword(string userid, string usertypecode, string newPassword)
        {
            return _PmsRecordFetchRepository.CheckOldPassword(userid, usertypecode, newPassword);

        }

        /// <summary>
        /// The next-visit and previous-visit lookups take the same PMSRandomizationDTO type, so one
        /// DTO instance can be reused for both calls.
        /// </summary>
        public DataTable Proc_GetNextVisitName(PMSRandomizationDTO _ObjPMSRandomizationDTO)
        {

            return _PmsRecordFetchRepository.Proc_GetNextVisitName(_ObjPMSRandomizationDTO);
        }

        public DataTable GetScreeningAuditTrail(AuditTrailScreeningDTO ObjAuditTrailDTO)
        {
            return _PmsRecordFetchRepository.GetScreeningAuditTrail(ObjAuditTrailDTO);
        }
        public DataTable Proc_GetPreviousVisitData(PMSRandomizationDTO _ObjPMSRandomizationDTO)
        {
            return _PmsRecordFetchRepository.Proc_GetPreviousVisitData(_ObjPMSRandomizationDTO);
        }

        /// <summary>
        /// Forwards the PMSRandomizationDTO unchanged, like the neighbouring visit and audit
        /// methods, but returns the repository's string instead of a table.
        /// </summary>
        public string Proc_CancelPatientVisit(PMSRandomizationDTO ObjAuditTrailDTO)
        {
            return _PmsRecordFetchRepository.Proc_CancelPatientVisit(ObjAuditTrailDTO);
        }
        public DataTable Proc_AuditTrailOfSubject(PMSRandomizationDTO ObjAuditTrailDTO)
        {
            return _PmsRecordFetchRepository.Proc_AuditTrailOfSubject(ObjAuditTrailDTO);
        }
    }
}
