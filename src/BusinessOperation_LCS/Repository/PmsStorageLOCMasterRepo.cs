using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Collections.Generic;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    /// <summary>
    /// Passes storage location, user rights and menu requests straight to one
    /// PmsStorageLCNRepository; it adds no checks or changes to arguments or results.
    /// </summary>
    public class PmsStorageLOCMasterRepo
    {
        private PmsStorageLCNRepository _pmsStorageLocationGetData;

        /// <summary>
        /// Each instance builds its own data-layer object, so nothing is shared between instances
        /// of this class.
        /// </summary>
        public PmsStorageLOCMasterRepo()
        {
            this._pmsStorageLocationGetData = new PmsStorageLCNRepository();
        }

        public DataTable GetAllPmsStorageMaster(PmsStorageLocationDTO ObjPmsStorageLocation)
        {
            DataTable Dt = _pmsStorageLocationGetData.GetAllStorageLocation(ObjPmsStorageLocation);
            return Dt;
        }

        public DataTable GetSelectPmsStorageMaster(string id)
        {
            DataTable Dt = _pmsStorageLocationGetData.GetSelectStorageLocation(id);
            return Dt;
        }

        public DataTable GetSelectStorageAuditData(string id)
        {
            DataTable Dt = _pmsStorageLocationGetData.GetSelectAuditDataMaster(id);
            return Dt;
        }

        /// <summary>
        /// The returned string is whatever message the data layer produces; callers must read it to
        /// tell success from failure.
        /// </summary>
        public string InsertPMSDataStorage(PmsStorageLocationDTO ObjPmsStorageLocation)
        {
            var strMsg = _pmsStorageLocationGetData.InsertDataPmsStorageLocation(ObjPmsStorageLocation);
            return strMsg;
        }

        public IEnumerable<UserList> GetUserList()
        {
            return _pmsStorageLocationGetData.UserListData();
        }

        public string InsertUserRightsData(UserRights ObjPmsStorageLocation)
        {
            var strMsg = _pmsStorageLocationGetData.InsertDataPmsUserRights(ObjPmsStorageLocation);
            return strMsg;
        }

        /// <summary>
        /// The location id is taken as a string and the user as an int, exactly as the data layer
        /// expects.
        /// </summary>
        public DataTable GetUserRightsListByLctnNo(string Id, int iUserNo)
        {
            DataTable Dt = _pmsStorageLocationGetData.GetRightsListByLctnNo(Id, iUserNo);
            return Dt;
        }

        /// <summary>
        /// Same argument types as GetUserRightsListByLctnNo, but it reaches a different data-layer
        /// query.
        /// </summary>
        public DataTable GetUserRightsForLocation(string LocationNo, int iUserNo)
        {
            DataTable Dt = _pmsStorageLocationGetData.GetRightsofUserByLctnNo(LocationNo, iUserNo);
            return Dt;
        }

        public string EditUserRightsData(UserRights ObjPmsStorageLocation)
        {
            string strMsg = _pmsStorageLocationGetData.EditDataPmsUserRights(ObjPmsStorageLocation);
            return strMsg;
        }

        public DataTable GetAllLocationMasterRepo()
        {
            DataTable Dt = _pmsStorageLocationGetData.GetAllStorageLocationMst();
            return Dt;
        }

        // Get PMS Profile Wise
        public DataTable GetProfileWiseMenu(string id)
        {
            DataTable Dt = _pmsStorageLocationGetData.GetProfileWiseMenu(id);
            return Dt;
        }
        /// <summary>
        /// Calls a separate data-layer query from GetAllLocationMasterRepo, so the two lists are
        /// not derived from each other.
        /// </summary>
        public DataTable GetInActiveLocationMasterRepo()
        {
            DataTable Dt = _pmsStorageLocationGetData.GetInActiveLocationRepository();
            return Dt;
        }
    }
}
