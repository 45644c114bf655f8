/*
 * Wraps a PmsProductTypeRepository created in the constructor and forwards product type
 * insert/edit, lookup and audit calls to it, returning each result unchanged.
 */
using DatabaseOperation_ELROLIA.Contract;
using BusinessDTO_ELROLIA;
using System.Data;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsProductTypeMasterRepo
    {

        private PmsProductTypeRepository _PmsProductTypeRepository;
        public PmsProductTypeMasterRepo()
        {
            _PmsProductTypeRepository = new PmsProductTypeRepository();
        }

        public string InsertEditProductType(ProductTypeDTO _ProductTypeDTO)
        {
            return _PmsProductTypeRepository.InsertEditProductTypeMasterRepo(_ProductTypeDTO);
        }

        public DataTable GetProductTypeRepository(ProductTypeDTO _ProductTypeDTO)
        {
            return _PmsProductTypeRepository.GetProductTypeRepo(_ProductTypeDTO);
        }

        /// <summary>
        /// The ID arrives as a string and is passed on without parsing, so this method does no
        /// format or range check on it.
        /// </summary>
        public DataTable GetProductTypeAuditMasterRepo(string nProductTypeID)
        {
            return _PmsProductTypeRepository.GetProductTypeAuditRepo(nProductTypeID);
        }
    }
}
