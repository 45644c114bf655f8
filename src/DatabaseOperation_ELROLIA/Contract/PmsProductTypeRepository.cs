using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsProductTypeRepository
    {
        public string InsertEditProductTypeMasterRepo(ProductTypeDTO _ProductTypeDTO)
        {
            return DbHelper.Save("ProductTypeMst", "nProductTypeID", _ProductTypeDTO.nProductTypeID, "vProductType,cActiveFlag,iModifyBy,dModifyOn",
                _ProductTypeDTO.vProductType, _ProductTypeDTO.cActiveFlag, _ProductTypeDTO.iModifyBy, _ProductTypeDTO.dModifyOn);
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
