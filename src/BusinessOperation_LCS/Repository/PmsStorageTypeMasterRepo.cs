/*
 * Forwards storage type saves, lookups and audit queries to a PmsStorageTypeRepository created in
 * the constructor, and returns its results unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
   public class PmsStorageTypeMasterRepo
    {

        private PmsStorageTypeRepository _PmsStorageTypeRepository;
        public PmsStorageTypeMasterRepo()
        {
            this._PmsStorageTypeRepository = new PmsStorageTypeRepository();
        }

        /// <summary>
        /// One method serves both insert and edit. The DTO is passed on as given, and the data
        /// layer's string reply goes back to the caller.
        /// </summary>
        public string InsertEditStorageType(PmsStorageTypeDTO ObjPmsStorageType)
        {

                return _PmsStorageTypeRepository.InsertStorageTypeRepo(ObjPmsStorageType);
     
        }
        public DataTable GetStorageTypeMasterRepo(string id)
        {
            return _PmsStorageTypeRepository.GetStroageTypeRepo(id);
        }

        public DataTable GetStorageTypeAuditMasterRepo(string nStorageTypeID)
        {
            return _PmsStorageTypeRepository.GetStorageTypeAuditRepo(nStorageTypeID);
        }
    }
}
