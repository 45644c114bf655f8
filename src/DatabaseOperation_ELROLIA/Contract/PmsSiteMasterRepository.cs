/*
 * Saves sites with a parent site, counts a site's children, and reads or saves a user's latest
 * activity, each through one DbHelper call.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsSiteMasterRepository
    {
        public string save_SiteMaster(PmsSiteMasterDTO ObjPmsSiteMasterDTO)
        {
            return DbHelper.Save("SiteMst", "nSiteNo", ObjPmsSiteMasterDTO.nSiteNo, "vSiteName,nParentSiteNo,iModifyBy",
                ObjPmsSiteMasterDTO.vSiteName, ObjPmsSiteMasterDTO.nParentSiteNo, ObjPmsSiteMasterDTO.iModifyBy);
        }

        public int GetSiteChildCount(int id)
        {
            // Counts direct children only, not deeper descendants.
            return Convert.ToInt32(DbHelper.Scalar("SELECT count(*) FROM SiteMst WHERE nParentSiteNo = $1", id));
        }

        public string Get_UserActivity(PmsGet_UserActivity ObjPmsGet_UserActivity)
        {
            // Picks the newest row by dModifyOn, with the higher nUserActivityNo winning a tie.
            return (string)DbHelper.Scalar("SELECT vActivity FROM UserActivity WHERE iUserId = $1 ORDER BY dModifyOn DESC, nUserActivityNo DESC LIMIT 1", ObjPmsGet_UserActivity.iUserId);
        }

        public string Save_UserActivity(PmsSave_UserActivity ObjPmsSave_UserActivity)
        {
            // Passes a fixed key of 0 in place of a DTO key, with only the user and the activity
            // as columns.
            return DbHelper.Save("UserActivity", "nUserActivityNo", 0, "iUserId,vActivity",
                ObjPmsSave_UserActivity.iUserId, ObjPmsSave_UserActivity.vActivity);
        }
    }
}
