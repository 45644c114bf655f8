/*
 * Passes operation master data to save_OperationMaster on a PmsOperationMasterRepository built per
 * instance, and returns its string result unchanged, without validating the DTO or catching
 * errors.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;


namespace BusinessOperation_LCS.Repository
{
    public class PmsOperationMasterRepo
    {
        private PmsOperationMasterRepository _ObjPmsOperationMasterRepository;

        public PmsOperationMasterRepo()
        {
            _ObjPmsOperationMasterRepository = new PmsOperationMasterRepository();
        }


        public string save_OperationMaster(PmsOperationMasterDTO ObjPmsOperationMasterDTO)
        {
            return _ObjPmsOperationMasterRepository.save_OperationMaster(ObjPmsOperationMasterDTO); 
        }

        }
}
