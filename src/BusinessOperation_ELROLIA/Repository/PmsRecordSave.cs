/*
 * Handles save and update operations for randomization, kit types, study product design,
 * inventory, kit creation and dispensing, labels, subjects and related mappings. Each call is
 * forwarded to one PmsRecordSaveRepository created in the constructor. List arguments are passed
 * as whole collections, and this class does no per-item looping, batching or transaction handling
 * of its own. Results come back unchanged as a bool, string, DataTable, DataSet or list, and no
 * method catches exceptions or checks for null or empty input.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Collections.Generic;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsRecordSave
    {
        /// <summary>
        /// Assigned only in the constructor and shared by every save call on this wrapper instance.
        /// </summary>
        private PmsRecordSaveRepository _PmsRecordSaveRepository;
        public PmsRecordSave()
        {
            _PmsRecordSaveRepository = new PmsRecordSaveRepository();
        }

        /// <summary>
        /// The whole randomization DataSet goes in one call and only a bool comes back, so this
        /// method gives callers no detail about which rows were affected.
        /// </summary>
        public bool Save_RandomizationDetail(DataSet dsRandomization)
        {
            return _PmsRecordSaveRepository.Save_RandomizationDetail(dsRandomization);
        }

        public DataSet Update_ParticularColumnsInTable(ExecuteDataTable objExecuteDataTable)
        {
            return _PmsRecordSaveRepository.Update_ParticularColumnsInTable(objExecuteDataTable);
        }

        /// <summary>
        /// Returns whatever list the repository returns; this method makes no copy of its own.
        /// </summary>
        public List<KiTypeDTO> Save_KitType(List<KiTypeDTO> objKiTypeDTO)
        {
            return _PmsRecordSaveRepository.Save_KitType(objKiTypeDTO);
        }

        public DataSet Save_StudyProductDesign(List<StudyProductDesignDTO> StudyProductDesignDTO)
        {
            return _PmsRecordSaveRepository.Save_StudyProductDesign(StudyProductDesignDTO);
        }

        public DataSet Save_StudyProductMinInventoryDtl(List<StudyProductMinInventoryDTO> ObjStudyProductMinInventoryDTO)
        {
            return _PmsRecordSaveRepository.Save_StudyProductMinInventoryDtl(ObjStudyProductMinInventoryDTO);
        }

        /// <summary>
        /// Kit creation returns a string, while kit dispensing below returns a DataSet, although
        /// both take the same List&lt;StudyProductKitCreationDTO&gt; type.
        /// </summary>
        public string Save_StudyProductKitCreationDtl(List<StudyProductKitCreationDTO> objStudyProductKitCreationDTO)
        {
            return _PmsRecordSaveRepository.Save_StudyProductKitCreationDtl(objStudyProductKitCreationDTO);
        }
        public DataSet Save_StudyProductKitDispensingDtl(List<StudyProductKitCreationDTO> objStudyProductKitCreationDTO)
        {
            return _PmsRecordSaveRepository.Save_StudyProductKitDispensingDtl(objStudyProductKitCreationDTO);
        }

        public DataSet Save_TreatmentTypeMapping(List<TreatmentTypeMappingDTO> objTreatmentTypeMapping)
        {
            return _PmsRecordSaveRepository.Save_TreatmentTypeMapping(objTreatmentTypeMapping);
        }
        public DataSet Save_StudyProductViewUserTypeDtl(StudyProductViewUserTypeDTO objStudyProductViewUserType)
        {
            return _PmsRecordSaveRepository.Save_StudyProductViewUserTypeDtl(objStudyProductViewUserType);
        }

        public DataSet Save_DosingDetail(List<IMPDispensePlanDTO> objIMPDispensePlanDTO)
        {
            return _PmsRecordSaveRepository.Save_DosingDetail(objIMPDispensePlanDTO);
        }
        public DataSet Save_StudyProductKitTypeMapping(List<DTOKitTypeMapping> _objDTOKitTypeMapping)
        {
            return _PmsRecordSaveRepository.Save_StudyProductKitTypeMapping(_objDTOKitTypeMapping);
        }

        public DataSet Update_RandomizationDetailProductType(List<UpdateRandomizationDetails> objUploadRandomization)
        {
            return _PmsRecordSaveRepository.Update_RandomizationDetailProductType(objUploadRandomization);
        }

        /// <summary>
        /// Takes a single receipt DTO rather than a list and returns the repository's string as is.
        /// </summary>
        public string Insert_ProductKitDataAfterGRN(PmsStudyProductReceiptDTO _objPmsStudyProductReceiptDTO)
        {
            return _PmsRecordSaveRepository.Insert_ProductKitDataAfterGRN(_objPmsStudyProductReceiptDTO); 
        }

        public string Save_StudyProductLabelCreationDtl(List<DTOStudyProductLabel> _objDTOStudyProductLabel)
        {
            return _PmsRecordSaveRepository.Save_StudyProductLabelCreationDtl(_objDTOStudyProductLabel);
        }

        /// <summary>
        /// This save call returns a DataTable, so callers get rows back from the repository rather
        /// than just a status.
        /// </summary>
        public DataTable Save_SubjectMaster(PMSRandomizationDTO ObjSubjectMasterDTO)
        {
            return _PmsRecordSaveRepository.Save_SubjectMaster(ObjSubjectMasterDTO);
        }

        public DataSet Save_InsertKitAllocation(StudyProductKitCreationDTO objStudyProductKitCreationDTO)
        {
            return _PmsRecordSaveRepository.Save_InsertKitAllocation(objStudyProductKitCreationDTO);
        }

        /// <summary>
        /// Sits in this save wrapper but forwards to PmsRecordSaveRepository like the rest,
        /// returning its DataSet.
        /// </summary>
        public DataSet Proc_GetParentStudy(PmsStudyMasterDTO objPmsStudyMasterDTO)
        {
            return _PmsRecordSaveRepository.Proc_GetParentStudy(objPmsStudyMasterDTO);
        }
    }
}
