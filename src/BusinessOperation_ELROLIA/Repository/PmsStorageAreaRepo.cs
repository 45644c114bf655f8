using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{

    /// <summary>
    /// Wraps PmsStorageAreaRepository for storage locations, areas, location types and audit
    /// trails.
    /// </summary>
    public class PmsStorageAreaRepo
    {
        private PmsStorageAreaRepository _pmsStorageArea;
        public PmsStorageAreaRepo()
        {
            _pmsStorageArea = new PmsStorageAreaRepository();
        }

        public DataTable GetStorageLocationRepo()
        {
            DataTable ObjDataTable = _pmsStorageArea.GetStorageLocationName();
            return ObjDataTable;
        }
        /// <summary>
        /// Gets areas for the given id, passed as a string.
        /// </summary>
        public DataTable GetStorageAreaRepo(string id)
        {
            DataTable ObjDataTable = _pmsStorageArea.GetStorageArea(id);
            return ObjDataTable;
        }
        /// <summary>
        /// Insert and edit go through one call; the DTO decides which.
        /// </summary>
        public string InsertEditStorageArearepo(PmsStorageAreaDTO ObjPmsStorageArea)
        {
            string result = _pmsStorageArea.InsertEditStorageAreaRepo(ObjPmsStorageArea);
            return result;
        }

        public DataTable GetStorageAreaMasterRepo(PmsStorageAreaDTO ObjPmsStorageArea)
        {
            DataTable ObjDataTable = _pmsStorageArea.GetStorageAreaDataRepo(ObjPmsStorageArea);
            return ObjDataTable;
        }

        public DataTable GetStorageAreaAuditTrail(string iStorageAreaNo)
        {
            DataTable ObjDataTable = _pmsStorageArea.GetStorageAuditRepo(iStorageAreaNo);
            return ObjDataTable;
        }
        /// <summary>
        /// The location types depend on the StorageLocationID passed in.
        /// </summary>
        public DataTable GetLocationTypeRepo(string StorageLocationID)
        {
            DataTable ObjDataTable = _pmsStorageArea.GetLocationTypeRepository(StorageLocationID);
            return ObjDataTable;
        }
        /// <summary>
        /// Looks up storage data by the key given as transportid, forwarded unchanged.
        /// </summary>
        public DataTable GetAllStorageDataMasterIDWise(string transportid)
        {
            DataTable ObjDataTable = _pmsStorageArea.GetStorageDataRepo(transportid);
            return ObjDataTable;
        }
    }
}
