/*
 * Storage location master data, each user's view and edit rights on a location, and the user and
 * menu lists that go with them. Reads are single queries through DbHelper.Table or DbHelper.List.
 * Writes go through DbHelper.Save, which takes the table, the key column, the key value, a comma
 * list of columns, and then the values in that same order.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Collections.Generic;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsStorageLCNRepository
    {
        public DataTable GetAllStorageLocation(PmsStorageLocationDTO location)
        {
            // The LEFT JOIN keeps locations with no storage type, whose vStorageType is then null.
            return DbHelper.Table("SELECT l.*, t.vStorageType FROM StorageLocationMst l LEFT JOIN StorageTypeMst t USING (nStorageTypeNo) WHERE l.cActiveFlag = $1 ORDER BY l.vLocationName", location.cActiveFlag);
        }

        public DataTable GetSelectStorageLocation(string id)
        {
            return DbHelper.Table("SELECT * FROM StorageLocationMst WHERE nStorageLocationNo = $1::int", id);
        }

        public DataTable GetSelectAuditDataMaster(string id)
        {
            return DbHelper.Audit("StorageLocationMst", "nStorageLocationNo", id);
        }

        public string InsertDataPmsStorageLocation(PmsStorageLocationDTO location)
        {
            // nStorageLocationNo from the DTO is the key Save gets; the values follow the column
            // list order.
            return DbHelper.Save("StorageLocationMst", "nStorageLocationNo", location.nStorageLocationNo, "vLocationCode,vLocationName,nStorageTypeNo,cActiveFlag,iModifyBy",
                location.vLocationCode, location.vLocationName, location.nStorageTypeNo, location.cActiveFlag, location.iModifyBy);
        }

        public IEnumerable<UserList> UserListData()
        {
            return DbHelper.List<UserList>("SELECT iUserId, vUserName FROM UserMst WHERE cActiveFlag = 'Y' ORDER BY vUserName");
        }

        public string InsertDataPmsUserRights(UserRights rights)
        {
            // The key passed is 0, whereas EditDataPmsUserRights makes the same call with the
            // existing nUserRightsNo.
            return DbHelper.Save("UserRights", "nUserRightsNo", 0, "iUserNo,nStorageLocationNo,cViewFlag,cEditFlag,iModifyBy", rights.iUserNo, rights.nStorageLocationNo, rights.cViewFlag, rights.cEditFlag, rights.iModifyBy);
        }

        /// <summary>The rights on the location with the users' names: of all users for user 0, else of that user.</summary>
        public DataTable GetRightsListByLctnNo(string Id, int iUserNo)
        {
            // $2 IN (0, r.iUserNo) holds on every row for 0, and only on that user's rows
            // otherwise. The inner join drops rights whose user is missing from UserMst.
            return DbHelper.Table("SELECT r.*, u.vUserName FROM UserRights r JOIN UserMst u ON u.iUserId = r.iUserNo WHERE r.nStorageLocationNo = $1::int AND $2 IN (0, r.iUserNo) ORDER BY u.vUserName", Id, iUserNo);
        }

        public DataTable GetRightsofUserByLctnNo(string LocationNo, int iUserNo)
        {
            // A user with no rights row on the location gets an empty table, not flags of 'N'.
            return DbHelper.Table("SELECT cViewFlag, cEditFlag FROM UserRights WHERE nStorageLocationNo = $1::int AND iUserNo = $2", LocationNo, iUserNo);
        }

        public string EditDataPmsUserRights(UserRights rights)
        {
            return DbHelper.Save("UserRights", "nUserRightsNo", rights.nUserRightsNo, "iUserNo,nStorageLocationNo,cViewFlag,cEditFlag,iModifyBy", rights.iUserNo, rights.nStorageLocationNo, rights.cViewFlag, rights.cEditFlag, rights.iModifyBy);
        }

        public DataTable GetAllStorageLocationMst()
        {
            return DbHelper.Table("SELECT * FROM StorageLocationMst WHERE cActiveFlag = 'Y' ORDER BY vLocationName");
        }

        public DataTable GetProfileWiseMenu(string id)
        {
            return DbHelper.Table("SELECT vMenuName FROM ProfileMenu WHERE vUserTypeCode = $1 ORDER BY iSeqNo", id);
        }

        public DataTable GetInActiveLocationRepository()
        {
            return DbHelper.Table("SELECT * FROM StorageLocationMst WHERE cActiveFlag = 'N' ORDER BY vLocationName");
        }
    }
}
