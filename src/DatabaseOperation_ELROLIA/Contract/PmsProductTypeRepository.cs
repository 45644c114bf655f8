/*
 * Keeps the product type master. It saves a type through DbHelper.Save, lists types by active flag
 * in name order, and reads a type's audit rows.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsProductTypeRepository
    {
        public string InsertEditProductTypeMasterRepo(ProductTypeDTO _ProductTypeDTO)
        {
            // The three names in the column list line up, in order, with the three values after
            // it.
            return DbHelper.Save("ProductTypeMst", "nProductTypeID", _ProductTypeDTO.nProductTypeID, "vProductType,cActiveFlag,iModifyBy",
                _ProductTypeDTO.vProductType, _ProductTypeDTO.cActiveFlag, _ProductTypeDTO.iModifyBy);
        }

        public DataTable GetProductTypeRepo(ProductTypeDTO _ProductTypeDTO)
        {
            return DbHelper.Table("SELECT * FROM ProductTypeMst WHERE cActiveFlag = $1 ORDER BY vProductType", _ProductTypeDTO.cActiveFlag);
        }

        public DataTable GetProductTypeAuditRepo(string nProductTypeID)
        {
            return DbHelper.Audit("ProductTypeMst", "nProductTypeID", nProductTypeID);
        }
    }
}
