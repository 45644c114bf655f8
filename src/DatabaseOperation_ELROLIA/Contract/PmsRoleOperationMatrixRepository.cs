using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsRoleOperationMatrixRepository
    {
        /// <summary>Replaces the operations of the role by the DTO's; returns how many were saved.</summary>
        public string save_RoleOperationMatrix(PmsRoleOperationMatrixDTO ObjPmsRoleOperationMatrixDTO)
        {
            return DbHelper.Execute("WITH old AS (DELETE FROM RoleOperationMatrix WHERE vUserTypeCode = $1) INSERT INTO RoleOperationMatrix (vUserTypeCode, nOperationNo, iModifyBy) SELECT $1, unnest($2::int[]), $3",
                ObjPmsRoleOperationMatrixDTO.vUserTypeCode, ObjPmsRoleOperationMatrixDTO.nOperationNo, ObjPmsRoleOperationMatrixDTO.iModifyBy).ToString();
        }
    }
}
