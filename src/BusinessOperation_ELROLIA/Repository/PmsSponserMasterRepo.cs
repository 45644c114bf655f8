/*
 * Exposes InsertDataClientMaster, which forwards the PmsSponserMasterDTO to
 * InsertDataSponserMaster on a field-initialized PmsSponserMasterRepository and returns its
 * string.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation_ELROLIA.Contract;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsSponserMasterRepo
    {
        PmsSponserMasterRepository _ObjPmsSponserMasterRepository = new PmsSponserMasterRepository();
        public string InsertDataClientMaster(PmsSponserMasterDTO ObjPmsSponserMasterDTO)
        {
            return _ObjPmsSponserMasterRepository.InsertDataSponserMaster(ObjPmsSponserMasterDTO);

        }
    }
}
