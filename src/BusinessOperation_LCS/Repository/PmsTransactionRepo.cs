using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
  /// <summary>
  /// Passes transaction report requests through to PmsTransactionReportRepository.
  /// </summary>
  public  class PmsTransactionRepo
    {

        private PmsTransactionReportRepository _pmsTransactionReport;
        public PmsTransactionRepo()
        {
            this._pmsTransactionReport = new PmsTransactionReportRepository();
        }

        public DataTable GetTransactionDataMasterRepo()
        {
            DataTable Dt = _pmsTransactionReport.GetTransactionDataMasterRepository();
            return Dt;
        }
        /// <summary>
        /// Returns the data layer's table directly, without a local variable.
        /// </summary>
        public DataTable ProductTransactionRepo(PmsTransaction objTransaction)
        {
            return _pmsTransactionReport.ProductTransactionDataRepository(objTransaction);
        }
    }
}
