using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    /// <summary>
    /// Forwards reason master writes, audit trail queries and lookups to PmsReasonMstRepository.
    /// </summary>
    public class PmsReasonMstRepo
    {
        private PmsReasonMstRepository _pmsreasonObject;
        public PmsReasonMstRepo()
        {
            _pmsreasonObject = new PmsReasonMstRepository();
        }
        /// <summary>
        /// A single call handles both insert and update of a reason, as the data-layer name shows.
        /// </summary>
        public string InsertPmsReasonRepocitory(PmsReasonMstDTO ObjPmsReasonObj)
        {
            string result = _pmsreasonObject.InsertUpdateDataPmsReason(ObjPmsReasonObj);
            return result;
        }
        public DataTable GetAuditTrailMaster(string id)
        {
            DataTable ObjDataTable = _pmsreasonObject.GetAuditTrailRepo(id);
            return ObjDataTable;
        }
        public DataTable GetReasonMaster(PmsReasonMstDTO ObjPmsReasonObj)
        {
            DataTable ObjDataTable = _pmsreasonObject.GetResonData(ObjPmsReasonObj);
            return ObjDataTable;
        }
        public DataTable GetOperationDetail()
        {

            DataTable ObjDataTable = _pmsreasonObject.GetOperationList();
            return ObjDataTable;
        }
        /// <summary>
        /// Looks up reasons by the key given as transportid, passed to the data layer as is.
        /// </summary>
        public DataTable GetAllReasonDataMasterIDWise(string transportid)
        {
            DataTable ObjDataTable = _pmsreasonObject.GetReasonDataRepo(transportid);
            return ObjDataTable;
        }
    }
}
