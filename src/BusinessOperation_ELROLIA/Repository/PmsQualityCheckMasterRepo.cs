using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    /// <summary>
    /// Wraps PmsQualityCheckRepository; each method returns the data layer's table or string
    /// unchanged.
    /// </summary>
    public class PmsQualityCheckMasterRepo
    {
        private PmsQualityCheckRepository _pmsQualityCheckGetData;

        public PmsQualityCheckMasterRepo()
        {
            _pmsQualityCheckGetData = new PmsQualityCheckRepository();
        }

        public DataTable FromStorageLocationRepo()
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.FromStorageLocation();
            return ObjDataTable;
        }

        public DataTable ToStorageLocationRepo()
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.ToStorageLocationMaster();
            return ObjDataTable;
        }

        /// <summary>
        /// The arguments go to the data layer in the same order, id first and then projectno.
        /// </summary>
        public DataTable GetBatchLotNoRepoMaster(string id,string projectno)
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.GetBatchLotNo(id, projectno);
            return ObjDataTable;
        }
        /// <summary>
        /// The public name here is the same as the data-layer method's name.
        /// </summary>
        public DataTable GetProductNameRepoMaster(string id)
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.GetProductNameRepoMaster(id);
            return ObjDataTable;
        }

        public DataTable GetFreeZerRepoMaster()
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.GetFreezerDataMaster();
            return ObjDataTable;
        }

        public DataTable GetTooltipDataRepoMaster(string projectid)
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.GetToolTipData(projectid);
            return ObjDataTable;
        }

        public DataTable GetQualityMovementDataRepoMaster(ProjectDetailDTO ProjectDetailDTO)
        {
            DataTable ObjDataTable = _pmsQualityCheckGetData.GetQualityMovementDataRepository(ProjectDetailDTO);
            return ObjDataTable;
        }

        /// <summary>
        /// The result is returned as a string, not a bool; callers must read the value the data
        /// layer gives.
        /// </summary>
        public string CheckIsQAReviewDone(PmsStudyProductReceiptDTO objPmsStudyProductReceipt)
        {
            string result = _pmsQualityCheckGetData.CheckIsQAReviewDone(objPmsStudyProductReceipt);
            return result;
        }

        /// <summary>
        /// Despite the Get name, this returns a string result built from the full receipt DTO.
        /// </summary>
        public string GetUnitDetailRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            string result1 = _pmsQualityCheckGetData.GetUnitDetailRepository(ObjProductReceiptMaster);
            return result1;
        }
    }
}
