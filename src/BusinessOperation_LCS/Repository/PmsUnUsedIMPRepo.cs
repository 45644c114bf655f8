/*
 * Passes unused IMP inserts and dashboard detail queries to a PmsUnUsedIMPRepository created in
 * the constructor. The insert returns the data layer's string reply and the details query returns
 * its DataTable, both unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    public class PmsUnUsedIMPRepo
    {
        private PmsUnUsedIMPRepository _PmsUnUsedIMPRepository;
        public PmsUnUsedIMPRepo()
        {
            this._PmsUnUsedIMPRepository = new PmsUnUsedIMPRepository();
        }

        public string InsertPMSUnsedIMPRepo(PmsUnUsedIMPDTO _PmsUnUsedIMPDTO)
        {

            return _PmsUnUsedIMPRepository.InsertPMSUnsedIMPRepository(_PmsUnUsedIMPDTO);
        }

        public DataTable UnUsedIMPDetailsRepo(PmsUnusedIMPDashboard _PmsUnusedIMPDashboard)
        {
            return _PmsUnUsedIMPRepository.UnUsedIMPDetailsRepository(_PmsUnusedIMPDashboard);
        }
    }
}
