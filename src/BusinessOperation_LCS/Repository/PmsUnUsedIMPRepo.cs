using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    /// <summary>
    /// Passes unused product return records and dashboard queries through to
    /// PmsUnUsedIMPRepository.
    /// </summary>
    public class PmsUnUsedIMPRepo
    {
        private PmsUnUsedIMPRepository _PmsUnUsedIMPRepository;
        public PmsUnUsedIMPRepo()
        {
            this._PmsUnUsedIMPRepository = new PmsUnUsedIMPRepository();
        }

        public string InsertPMSUnsedIMPRepo(PmsUnUsedIMPDTO _PmsUnUsedIMPDTO)
        {

            var strMsg = _PmsUnUsedIMPRepository.InsertPMSUnsedIMPRepository(_PmsUnUsedIMPDTO);
            return strMsg;
        }

        /// <summary>
        /// The dashboard object is the only filter input; it is passed on unchanged.
        /// </summary>
        public DataTable UnUsedIMPDetailsRepo(PmsUnusedIMPDashboard _PmsUnusedIMPDashboard)
        {
            DataTable dt = _PmsUnUsedIMPRepository.UnUsedIMPDetailsRepository(_PmsUnusedIMPDashboard);
            return dt;
        }
    }
}
