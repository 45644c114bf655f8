/*
 * Passes client master data to a PmsClientMasterRepository and returns its string result
 * unchanged. The repository is built by a field initializer, so each instance gets its own.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;

namespace BusinessOperation_LCS.Repository
{
    public class PmsClientMasterRepo 
    {
        DatabaseOperation_LCS.Contract.PmsClientMasterRepository _ObjPmsClientMasterRepository = new PmsClientMasterRepository();


        public string InsertDataClientMaster(PmsClientMasterDTO ObjPmsClientMasterDTO)
        {            
            return _ObjPmsClientMasterRepository.InsertDataClientMaster(ObjPmsClientMasterDTO);
        }
    }
}
