/*
 * Keeps scopes and the scope each study belongs to. It saves a scope through DbHelper.Save, lists
 * every study with its scope, and sets a study's scope.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsScopeMaterRepository
    {
        public string Insert_UpdateScopeMaster(PmsScopeMasterDTO ObjPmsScopeMasterDTO)
        {
            return DbHelper.Save("ScopeMst", "nScopeNo", ObjPmsScopeMasterDTO.nScopeNo, "vScopeName,iModifyBy",
                ObjPmsScopeMasterDTO.vScopeName, ObjPmsScopeMasterDTO.iModifyBy);
        }

        public DataTable GetScopeWiseProject()
        {
            // The LEFT JOIN keeps studies that have no scope, with null scope columns.
            return DbHelper.Table("SELECT p.vWorkSpaceID, p.vProjectNo, s.nScopeNo, s.vScopeName FROM StudyMst p LEFT JOIN ScopeMst s USING (nScopeNo) ORDER BY p.vProjectNo");
        }

        public DataTable UpdateScopeWiseProject(PmsScopeMasterDTO ObjPmsScopeMaster)
        {
            // Returns the updated study row, or an empty table if no study has the workspace ID.
            return DbHelper.Table("UPDATE StudyMst SET nScopeNo = $2, iModifyBy = $3, dModifyOn = clock_timestamp() WHERE vWorkSpaceID = $1 RETURNING *",
                ObjPmsScopeMaster.vWorkSpaceID, ObjPmsScopeMaster.nScopeNo, ObjPmsScopeMaster.iModifyBy);
        }
    }
}
