/*
 * Forwards site master saves, site child counts, and user activity reads and saves to a
 * PmsSiteMasterRepository created by a field initializer, returning each result unchanged.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation_ELROLIA.Contract;


namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsSiteMasterRepo
    {
        PmsSiteMasterRepository _ObjPmsSiteMasterRepository = new PmsSiteMasterRepository();
        public string save_SiteMaster(PmsSiteMasterDTO ObjPmsSiteMasterDTO)
        {
            return _ObjPmsSiteMasterRepository.save_SiteMaster(ObjPmsSiteMasterDTO);
        }

        /// <summary>
        /// The int id is passed as is, including zero or negative values, and the repository's
        /// count is returned without adjustment.
        /// </summary>
        public int GetSiteChildCount(int id)
        {
            return _ObjPmsSiteMasterRepository.GetSiteChildCount(id);
        }

        public string Get_UserActivity(PmsGet_UserActivity ObjPmsGet_UserActivity)
        {
            return _ObjPmsSiteMasterRepository.Get_UserActivity(ObjPmsGet_UserActivity);
        }

        public string Save_UserActivity(PmsSave_UserActivity ObjPmsSave_UserActivity)
        {
            return _ObjPmsSiteMasterRepository.Save_UserActivity(ObjPmsSave_UserActivity);
        }
    }
}
