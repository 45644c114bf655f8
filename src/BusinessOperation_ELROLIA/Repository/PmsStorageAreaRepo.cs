/*
 * Forwards storage location, storage area and location type lookups, storage area insert/edit and
 * audit trail queries to one PmsStorageAreaRepository created in the constructor. Each method
 * returns the repository's DataTable or string as given. String IDs pass through without parsing
 * or checks.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{

    public class PmsStorageAreaRepo
    {
        private PmsStorageAreaRepository _pmsStorageArea;
        public PmsStorageAreaRepo()
        {
            _pmsStorageArea = new PmsStorageAreaRepository();
        }

        public DataTable GetStorageLocationRepo()
        {
            return _pmsStorageArea.GetStorageLocationName();
        }
        public DataTable GetStorageAreaRepo(string id)
        {
            return _pmsStorageArea.GetStorageArea(id);
        }
        /// <summary>
        /// Insert and edit share this entry point; the DTO is forwarded untouched and the
        /// repository's string is returned.
        /// </summary>
        public string InsertEditStorageArearepo(PmsStorageAreaDTO ObjPmsStorageArea)
        {
            return _pmsStorageArea.InsertEditStorageAreaRepo(ObjPmsStorageArea);
        }

        public DataTable GetStorageAreaMasterRepo(PmsStorageAreaDTO ObjPmsStorageArea)
        {
            return _pmsStorageArea.GetStorageAreaDataRepo(ObjPmsStorageArea);
        }

        public DataTable GetStorageAreaAuditTrail(string iStorageAreaNo)
        {
            return _pmsStorageArea.GetStorageAuditRepo(iStorageAreaNo);
        }
        public DataTable GetLocationTypeRepo(string StorageLocationID)
        {
            return _pmsStorageArea.GetLocationTypeRepository(StorageLocationID);
        }
        /// <summary>
        /// transportid is the key passed on to GetStorageDataRepo.
        /// </summary>
        public DataTable GetAllStorageDataMasterIDWise(string transportid)
        {
            return _pmsStorageArea.GetStorageDataRepo(transportid);
        }
    }
}
