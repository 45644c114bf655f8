/*
 * Forwards scope master insert/update and scope-wise project queries to one
 * PmsScopeMaterRepository created in the constructor, returning each result unchanged.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsScopeMasterRepo
    {
        PmsScopeMaterRepository _ObjPmsScopeMaterRepository;
        public PmsScopeMasterRepo()
        {
            _ObjPmsScopeMaterRepository = new PmsScopeMaterRepository();  
        }
        public string Insert_UpdateScopeMaster(PmsScopeMasterDTO ObjPmsScopeMasterDTO)
        {
            return _ObjPmsScopeMaterRepository.Insert_UpdateScopeMaster(ObjPmsScopeMasterDTO);
        }
        public DataTable GetScopeWiseProject()
        {
            return _ObjPmsScopeMaterRepository.GetScopeWiseProject();
        }

        /// <summary>
        /// This update call returns a DataTable from the repository rather than the status string
        /// that Insert_UpdateScopeMaster returns.
        /// </summary>
        public DataTable UpdateScopeWiseProject(PmsScopeMasterDTO ObjPmsScopeMaster)
        {
            return _ObjPmsScopeMaterRepository.UpdateScopeWiseProject(ObjPmsScopeMaster);
        }
    }

}
