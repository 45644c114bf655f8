/*
 * Forwards reason master insert/update, audit trail, reason lookup and operation list calls to one
 * PmsReasonMstRepository created in the constructor, returning each result unchanged.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsReasonMstRepo
    {
        private PmsReasonMstRepository _pmsreasonObject;
        public PmsReasonMstRepo()
        {
            _pmsreasonObject = new PmsReasonMstRepository();
        }
        /// <summary>
        /// Insert and update share this one entry point. The DTO is passed through and the
        /// repository's string result is returned as is.
        /// </summary>
        public string InsertPmsReasonRepocitory(PmsReasonMstDTO ObjPmsReasonObj)
        {
            return _pmsreasonObject.InsertUpdateDataPmsReason(ObjPmsReasonObj);
        }
        public DataTable GetAuditTrailMaster(string id)
        {
            return _pmsreasonObject.GetAuditTrailRepo(id);
        }
        public DataTable GetReasonMaster(PmsReasonMstDTO ObjPmsReasonObj)
        {
            return _pmsreasonObject.GetResonData(ObjPmsReasonObj);
        }
        public DataTable GetOperationDetail()
        {

            return _pmsreasonObject.GetOperationList();
        }
        /// <summary>
        /// transportid is passed as the key to GetReasonDataRepo without any conversion.
        /// </summary>
        public DataTable GetAllReasonDataMasterIDWise(string transportid)
        {
            return _pmsreasonObject.GetReasonDataRepo(transportid);
        }
    }
}
