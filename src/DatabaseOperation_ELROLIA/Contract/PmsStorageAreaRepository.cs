/*
 * Reads and saves storage areas, the sub-units of a storage location. Lookups run single
 * parameterised queries through DbHelper, saves go through DbHelper.Save keyed on nStorageAreaNo,
 * and the location list is taken from PmsQualityCheckRepository.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsStorageAreaRepository
    {
        public DataTable GetStorageLocationName()
        {
            // A new PmsQualityCheckRepository is made on each call; nothing is cached here.
            return new PmsQualityCheckRepository().ToStorageLocationMaster();
        }

        public DataTable GetStorageArea(string id)
        {
            // The id text is cast to int in the query, so it must hold a whole number; only active
            // areas are returned.
            return DbHelper.Table("SELECT * FROM StorageAreaMst WHERE nStorageLocationNo = $1::int AND cActiveFlag = 'Y' ORDER BY vStorageAreaName", id);
        }

        public string InsertEditStorageAreaRepo(PmsStorageAreaDTO ObjPmsStorageArea)
        {
            return DbHelper.Save("StorageAreaMst", "nStorageAreaNo", ObjPmsStorageArea.nStorageAreaNo, "nStorageLocationNo,vStorageAreaName,cActiveFlag,iModifyBy",
                ObjPmsStorageArea.nStorageLocationNo, ObjPmsStorageArea.vStorageAreaName, ObjPmsStorageArea.cActiveFlag, ObjPmsStorageArea.iModifyBy);
        }

        public DataTable GetStorageAreaDataRepo(PmsStorageAreaDTO ObjPmsStorageArea)
        {
            // The LEFT join keeps areas whose location is missing, with a null vLocationName.
            return DbHelper.Table("SELECT a.*, l.vLocationName FROM StorageAreaMst a LEFT JOIN StorageLocationMst l USING (nStorageLocationNo) WHERE a.cActiveFlag = $1 ORDER BY a.nStorageAreaNo", ObjPmsStorageArea.cActiveFlag);
        }

        public DataTable GetStorageAuditRepo(string iStorageAreaNo)
        {
            return DbHelper.Audit("StorageAreaMst", "nStorageAreaNo", iStorageAreaNo);
        }

        public DataTable GetLocationTypeRepository(string StorageLocationID)
        {
            // Goes from the location to its storage type through nStorageTypeNo; an unknown
            // location gives an empty table.
            return DbHelper.Table("SELECT t.* FROM StorageLocationMst l JOIN StorageTypeMst t USING (nStorageTypeNo) WHERE l.nStorageLocationNo = $1::int", StorageLocationID);
        }

        public DataTable GetStorageDataRepo(string transportid)
        {
            // The argument is matched against nStorageAreaNo after a cast to int.
            return DbHelper.Table("SELECT * FROM StorageAreaMst WHERE nStorageAreaNo = $1::int", transportid);
        }
    }
}
