/*
 * Forwards role operation matrix saves to a PmsRoleOperationMatrixRepository created by a field
 * initializer for each wrapper instance, returning the repository's string unchanged.
 */
using DatabaseOperation_ELROLIA.Contract;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsRoleOperationMatrixRepo
    {
        PmsRoleOperationMatrixRepository _ObjPmsRoleOperationMatrixRepository = new PmsRoleOperationMatrixRepository();


        public string save_RoleOperationMatrix(PmsRoleOperationMatrixDTO ObjPmsRoleOperationMatrixDTO)
        {
            return _ObjPmsRoleOperationMatrixRepository.save_RoleOperationMatrix(ObjPmsRoleOperationMatrixDTO);
        }
    }
}
