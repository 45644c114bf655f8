using DatabaseOperation_ELROLIA.Contract;
using BusinessDTO_ELROLIA;
using System.Data;

namespace BusinessOperation_ELROLIA.Repository
{
    /// <summary>
    /// Forwards product type insert/edit, listing and audit calls to PmsProductTypeRepository.
    /// </summary>
    public class PmsProductTypeMasterRepo
    {

        private PmsProductTypeRepository _PmsProductTypeRepository;
        public PmsProductTypeMasterRepo()
        {
            _PmsProductTypeRepository = new PmsProductTypeRepository();
        }

        /// <summary>
        /// One call serves both insert and edit; the data layer chooses which one from the DTO.
        /// </summary>
        public string InsertEditProductType(ProductTypeDTO _ProductTypeDTO)
        {
            string result = _PmsProductTypeRepository.InsertEditProductTypeMasterRepo(_ProductTypeDTO);
            return result;
        }

        public DataTable GetProductTypeRepository(ProductTypeDTO _ProductTypeDTO)
        {
            DataTable ObjDataTable = _PmsProductTypeRepository.GetProductTypeRepo(_ProductTypeDTO);
            return ObjDataTable;
        }

        /// <summary>
        /// The type ID is passed as a string, even though it is named like a number.
        /// </summary>
        public DataTable GetProductTypeAuditMasterRepo(string nProductTypeID)
        {
            DataTable ObjDataTable = _PmsProductTypeRepository.GetProductTypeAuditRepo(nProductTypeID);
            return ObjDataTable;
        }
    }
}
