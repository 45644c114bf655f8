/*
 * Saves a sponsor's name and modifying user to SponsorMst through DbHelper.Save, passing 0 as the
 * key value.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsSponserMasterRepository
    {
        public string InsertDataSponserMaster(PmsSponserMasterDTO ObjPmsSponserMasterDTO)
        {
            return DbHelper.Save("SponsorMst", "nSponsorNo", 0, "vSponsorName,iModifyBy",
                ObjPmsSponserMasterDTO.vSponsorName, ObjPmsSponserMasterDTO.iModifyBy);
        }
    }
}
