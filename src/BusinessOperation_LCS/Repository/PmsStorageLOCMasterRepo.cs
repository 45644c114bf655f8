/*
 * Passes storage location requests through to a PmsStorageLCNRepository that it creates for
 * itself, and returns that object's tables, lists and strings unchanged. No method checks,
 * converts or catches anything. Null arguments, empty results and exceptions from the data layer
 * therefore reach the caller as they are.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Collections.Generic;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    public class PmsStorageLOCMasterRepo
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by every method. It is a
        /// concrete type, so swapping the data layer means editing this class.
        /// </summary>
        private PmsStorageLCNRepository _pmsStorageLocationGetData;

        public PmsStorageLOCMasterRepo()
        {
            this._pmsStorageLocationGetData = new PmsStorageLCNRepository();
        }

        public DataTable GetAllPmsStorageMaster(PmsStorageLocationDTO ObjPmsStorageLocation)
        {
            return _pmsStorageLocationGetData.GetAllStorageLocation(ObjPmsStorageLocation);
        }

        public DataTable GetSelectPmsStorageMaster(string id)
        {
            return _pmsStorageLocationGetData.GetSelectStorageLocation(id);
        }

        public DataTable GetSelectStorageAuditData(string id)
        {
            return _pmsStorageLocationGetData.GetSelectAuditDataMaster(id);
        }

        public string InsertPMSDataStorage(PmsStorageLocationDTO ObjPmsStorageLocation)
        {
            return _pmsStorageLocationGetData.InsertDataPmsStorageLocation(ObjPmsStorageLocation);
        }

        public IEnumerable<UserList> GetUserList()
        {
            return _pmsStorageLocationGetData.UserListData();
        }

        /// <summary>
        /// Inserts and edits of user rights take the same UserRights type but go to separate
        /// data-layer calls, so the caller picks the operation by choosing the method.
        /// </summary>
        public string InsertUserRightsData(UserRights ObjPmsStorageLocation)
        {
            return _pmsStorageLocationGetData.InsertDataPmsUserRights(ObjPmsStorageLocation);
        }

        public DataTable GetUserRightsListByLctnNo(string Id, int iUserNo)
        {
            return _pmsStorageLocationGetData.GetRightsListByLctnNo(Id, iUserNo);
        }

        /// <summary>
        /// Takes the same arguments as GetUserRightsListByLctnNo but goes to a different data-layer
        /// method, so the two may return different tables.
        /// </summary>
        public DataTable GetUserRightsForLocation(string LocationNo, int iUserNo)
        {
            return _pmsStorageLocationGetData.GetRightsofUserByLctnNo(LocationNo, iUserNo);
        }

        public string EditUserRightsData(UserRights ObjPmsStorageLocation)
        {
            return _pmsStorageLocationGetData.EditDataPmsUserRights(ObjPmsStorageLocation);
        }

        public DataTable GetAllLocationMasterRepo()
        {
            return _pmsStorageLocationGetData.GetAllStorageLocationMst();
        }

        // Get PMS Profile Wise
        public DataTable GetProfileWiseMenu(string id)
        {
            return _pmsStorageLocationGetData.GetProfileWiseMenu(id);
        }
        public DataTable GetInActiveLocationMasterRepo()
        {
            return _pmsStorageLocationGetData.GetInActiveLocationRepository();
        }
    }
}
