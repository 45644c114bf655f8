/*
 * Forwards quality check lookups, review checks and unit detail queries to one
 * PmsQualityCheckRepository created in the constructor, returning each DataTable or string as the
 * repository gives it. Arguments range from none to DTOs. No method validates input or catches
 * exceptions, so failures reach the caller directly.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsQualityCheckMasterRepo
    {
        private PmsQualityCheckRepository _pmsQualityCheckGetData;

        public PmsQualityCheckMasterRepo()
        {
            _pmsQualityCheckGetData = new PmsQualityCheckRepository();
        }

        public DataTable FromStorageLocationRepo()
        {
            return _pmsQualityCheckGetData.FromStorageLocation();
        }

        /// <summary>
        /// Calls ToStorageLocationMaster, which is named differently from FromStorageLocation used
        /// above, so a rename on the repository has to be matched here separately.
        /// </summary>
        public DataTable ToStorageLocationRepo()
        {
            return _pmsQualityCheckGetData.ToStorageLocationMaster();
        }

        /// <summary>
        /// id goes first and projectno second, matching GetBatchLotNo's argument order; both are
        /// strings, so a swap at the call site would not be caught.
        /// </summary>
        public DataTable GetBatchLotNoRepoMaster(string id,string projectno)
        {
            return _pmsQualityCheckGetData.GetBatchLotNo(id, projectno);
        }
        public DataTable GetProductNameRepoMaster(string id)
        {
            return _pmsQualityCheckGetData.GetProductNameRepoMaster(id);
        }

        /// <summary>
        /// Maps to GetFreezerDataMaster on the repository, even though this wrapper is spelled
        /// differently.
        /// </summary>
        public DataTable GetFreeZerRepoMaster()
        {
            return _pmsQualityCheckGetData.GetFreezerDataMaster();
        }

        public DataTable GetTooltipDataRepoMaster(string projectid)
        {
            return _pmsQualityCheckGetData.GetToolTipData(projectid);
        }

        public DataTable GetQualityMovementDataRepoMaster(ProjectDetailDTO ProjectDetailDTO)
        {
            return _pmsQualityCheckGetData.GetQualityMovementDataRepository(ProjectDetailDTO);
        }

        /// <summary>
        /// This and GetUnitDetailRepo take the receipt DTO and return the repository's string
        /// untouched; this class does not interpret it.
        /// </summary>
        public string CheckIsQAReviewDone(PmsStudyProductReceiptDTO objPmsStudyProductReceipt)
        {
            return _pmsQualityCheckGetData.CheckIsQAReviewDone(objPmsStudyProductReceipt);
        }

        public string GetUnitDetailRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return _pmsQualityCheckGetData.GetUnitDetailRepository(ObjProductReceiptMaster);
        }
    }
}
