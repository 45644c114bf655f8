/*
 * Gathers the general lookups and shared operations of the LCS business layer behind one class.
 * These cover audit trail, transport modes, reasons, storage areas, projects and scopes, product
 * forms and types, batch numbers, quantity checks, email lists and generic query execution. Every
 * method forwards its arguments unchanged to one method of a PmsGeneralRepository created in the
 * constructor, and returns that method's DataTable, DataSet or string as is. There is no
 * validation, caching or exception handling here, so null arguments reach the data layer and its
 * failures surface at the caller.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    public class PmsGeneralRepo 
    {
        /// <summary>
        /// Created once per instance and used by every method; separate instances never share it.
        /// </summary>
        private DatabaseOperation_LCS.Contract.PmsGeneralRepository objPmsGeneralRepository;
        public PmsGeneralRepo()
        {
            objPmsGeneralRepository = new DatabaseOperation_LCS.Contract.PmsGeneralRepository();
        }

        public DataTable GetAuditTrail(AuditTrailDTO ObjAuditTrailDTO)
        {
            return objPmsGeneralRepository.GetAuditTrail(ObjAuditTrailDTO);
        }

        /// <summary>
        /// Calls GetTransportModeRepo. Several wrappers here forward to a data-layer method with a
        /// different name, so follow the call rather than the wrapper name when tracing.
        /// </summary>
        public DataTable GetTranportModeMasterRepo()
        {
            return objPmsGeneralRepository.GetTransportModeRepo();
        }

        public DataTable ReasonDescRepo(PmsReasonMstDTO objPmsReasonMstDTO)
        {
            return objPmsGeneralRepository.ReasonDescMaster(objPmsReasonMstDTO);
        }

        public DataTable GetStorageAreaRepoMaster(PmsStorageAreaDTO objPmsStorageAreaDTO)
        {
            return objPmsGeneralRepository.GetStorageAreaDataMaster(objPmsStorageAreaDTO);
        }

        public DataTable GetSiteParentIdRepoMaster(ProjectDetailDTO ObjProjectDetailDTO)
        {
            return objPmsGeneralRepository.GetSiteParentIdRepoMaster(ObjProjectDetailDTO);
        }

        /// <summary>
        /// Returns the data layer's quantity result as a string.
        /// GetQtyDetailRepocitoryForProductTransfer below takes the same DTO but goes to a separate
        /// data-layer method.
        /// </summary>
        public string GetQtyDetailRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return objPmsGeneralRepository.GetQtyDetailRepocitory(ObjProductReceiptMaster);
        }

        public string GetQtyDetailRepocitoryForProductTransfer(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return objPmsGeneralRepository.GetQtyDetailRepocitoryForProductTransfer(ObjProductReceiptMaster);
        }

        public DataTable GetRefDocumentNo(ProjectDetailDTO objProjectDetailDTO)
        {
            return objPmsGeneralRepository.GetRefDocumentNo(objProjectDetailDTO);
        }

        public DataTable GetDispatchDetails(PmsStudyProductReceiptDTO objPmsStudyProductReceiptDTO)
        {
            return objPmsGeneralRepository.GetDispatchDetails(objPmsStudyProductReceiptDTO);
        }
        public DataTable ProductNameMasterRepo(ProductBatchDTO ProductBatchDTO)
        {
            return objPmsGeneralRepository.ProductNameRepository(ProductBatchDTO);
        }

        public DataTable ProjectNumberMasterRepo(ProjectNameDTO _ProjectNameDTO)
        {
            return objPmsGeneralRepository.ProjectNumberRepository(_ProjectNameDTO);
        }

        /// <summary>
        /// Both scope-wise lookups take the same user id and study code but call distinct
        /// data-layer methods, so changing one does not affect the other.
        /// </summary>
        public DataTable GetScopeWiseProject(string iUserId, string vStudyCode)
        {
            return objPmsGeneralRepository.GetScopeWiseProject(iUserId, vStudyCode);
        }
        public DataTable GetScopeWiseProjectForStudy(string iUserId, string vStudyCode)
        {
            return objPmsGeneralRepository.GetScopeWiseProjectForStudy(iUserId, vStudyCode);
        }

        public DataTable GetProductFormRepo()
        {
            return objPmsGeneralRepository.GetProductFormRepository();
        }
        /// <summary>
        /// id and vProductNo go to GetBatchLotNoRepo in this order. Since both are strings,
        /// swapping them at a call site would not be caught here.
        /// </summary>
        public DataTable GetBatchLotNoMasterRepo(string id, string vProductNo)
        {
            return objPmsGeneralRepository.GetBatchLotNoRepo(id, vProductNo);
        }

        public DataTable GetDateTimeFormatRepo(int id)
        {
            return objPmsGeneralRepository.GetDateTimeFormat(id);
        }
        public DataTable GetSetProjectDetails(int id)
        {
            return objPmsGeneralRepository.GetSetProjectDetails(id);
        }

        /// <summary>
        /// Although this is an insert, it returns whatever DataTable the data layer produces rather
        /// than a status string.
        /// </summary>
        public DataTable Insert_SetProjectMst(SetProjectDTO objSetProjectDTO)
        {
            return objPmsGeneralRepository.Insert_SetProjectMst(objSetProjectDTO);
        }

        public DataTable GetProductTypeMasterRepo(string vWorkSpaceID)
        {
            return objPmsGeneralRepository.GetProductTypeRepo(vWorkSpaceID);
        }

        /// <summary>
        /// The _New variant calls GetProductTypeRepo_New. The two product type lookups take the
        /// same workspace id but stay separate at the data layer.
        /// </summary>
        public DataTable GetProductTypeMasterRepo_New(string vWorkSpaceID)
        {
            return objPmsGeneralRepository.GetProductTypeRepo_New(vWorkSpaceID);
        }
        public DataTable GetQtyDetailVerificationRepo(ProductVerificationQty ProductVerificationQty)
        {
            return objPmsGeneralRepository.GetQtyDetailVerificationReposiroty(ProductVerificationQty);
        }
        public DataTable QuantityAllocationRepo(PmsStudyProductReceiptDTO ObjStudyProduct)
        {
            return objPmsGeneralRepository.QuantityAllocationRepository(ObjStudyProduct);
        }

        public string ArchiveQuantityRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return objPmsGeneralRepository.ArchiveQuantityRepository(ObjProductReceiptMaster);
        }

        /// <summary>
        /// ExecuteDataSet and ExecuteDataTable both take an ExecuteDataTable object. They differ
        /// only in which data-layer method they call and in whether a DataSet or a single DataTable
        /// comes back.
        /// </summary>
        public DataSet ExecuteDataSet(ExecuteDataTable objExecuteDataTable)
        {
            return objPmsGeneralRepository.ExecuteDataSet(objExecuteDataTable);
        }

        public DataTable DispensedKitNoVisitWise(StudyProductKitCreationDTO ObjStudyProductKitCreationDTO)
        {
            return objPmsGeneralRepository.DispensedKitNoVisitWise(ObjStudyProductKitCreationDTO);
        }

        public DataTable Proc_GetTransferQtyForReceipt(PmsStudyProductReceiptDTO _PmsStudyProductReceiptDTO)
        {
            return objPmsGeneralRepository.Proc_GetTransferQtyForReceipt(_PmsStudyProductReceiptDTO);
        }

        public DataTable ExecuteDataTable(ExecuteDataTable objExecuteDataTable)
        {
            return objPmsGeneralRepository.ExecuteDataTable(objExecuteDataTable);
        }

        public DataTable GetEmailForTransaction(string vWorkSpaceID, string vOperation)
        {
            return objPmsGeneralRepository.GetEmailForTransaction(vWorkSpaceID, vOperation);
        }

        /// <summary>
        /// Forwards the SameUserTransaction object as is; any decision based on the returned table
        /// is left to the caller.
        /// </summary>
        public DataTable CheckSameUserTransaction(SameUserTransaction ObjSameUserTransaction)
        {
            return objPmsGeneralRepository.CheckSameUserTransaction(ObjSameUserTransaction);
        }

    }
}
