/*
 * Keeps reasons, each tied to an operation. It saves a reason through DbHelper.Save, lists an
 * operation's reasons with the operation name, lists active operations, and reads one reason or
 * its audit rows.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsReasonMstRepository
    {
        public string InsertUpdateDataPmsReason(PmsReasonMstDTO ObjPmsReasonObj)
        {
            return DbHelper.Save("ReasonMst", "nReasonNo", ObjPmsReasonObj.nReasonNo, "nOperationNo,vReasonDesc,cActiveFlag,iModifyBy",
                ObjPmsReasonObj.nOperationNo, ObjPmsReasonObj.vReasonDesc, ObjPmsReasonObj.cActiveFlag, ObjPmsReasonObj.iModifyBy);
        }

        public DataTable GetAuditTrailRepo(string id)
        {
            return DbHelper.Audit("ReasonMst", "nReasonNo", id);
        }

        public DataTable GetResonData(PmsReasonMstDTO ObjPmsReasonObj)
        {
            // The WHERE clause already fixes r.nOperationNo, so the LEFT JOIN only matters when no
            // OperationMst row matches. In that case the reasons still come back, with a null
            // vOperationName.
            return DbHelper.Table("SELECT r.*, o.vOperationName FROM ReasonMst r LEFT JOIN OperationMst o USING (nOperationNo) WHERE r.nOperationNo = $1 ORDER BY r.nReasonNo", ObjPmsReasonObj.nOperationNo);
        }

        public DataTable GetOperationList()
        {
            return DbHelper.Table("SELECT * FROM OperationMst WHERE cActiveFlag = 'Y' ORDER BY vOperationName");
        }

        public DataTable GetReasonDataRepo(string transportid)
        {
            return DbHelper.Table("SELECT * FROM ReasonMst WHERE nReasonNo = $1::int", transportid);
        }
    }
}
