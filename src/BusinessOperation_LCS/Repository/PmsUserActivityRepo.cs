/*
 * Fetches user activity as a DataTable by passing the query object to a PmsUserActivity instance
 * held for the life of this object.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    public class PmsUserActivityRepo
    {
        private readonly PmsUserActivity _ObjPmsUserActivity = new PmsUserActivity();
        public DataTable Get_UserActivity(PmsGetUserActivity ObjPmsGetUserActivity)
        {
            return _ObjPmsUserActivity.Get_UserActivity(ObjPmsGetUserActivity);
        }

    }
}
