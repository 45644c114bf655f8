/*
 * Forwards change-password data to the data-layer class of the same name and returns its DataSet
 * unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    public class PmsChangePwd
    {
        /// <summary>
        /// The full namespace is needed because, inside this namespace, the bare name PmsChangePwd
        /// would resolve to this class itself.
        /// </summary>
        private DatabaseOperation_LCS.Contract.PmsChangePwd objPmsGeneralRepository;
        public PmsChangePwd()
        {
            objPmsGeneralRepository = new DatabaseOperation_LCS.Contract.PmsChangePwd();
        }      

        public DataSet Insert_ChangePassword(ChangePasswordData _PmsChangePasswordDTO)
        {
            return objPmsGeneralRepository.Insert_ChangePassword(_PmsChangePasswordDTO);
        }
    }
}
