/*
 * Forwards transaction report queries to a PmsTransactionReportRepository created in the
 * constructor. One call takes no arguments, and the other passes a PmsTransaction object through.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
  public  class PmsTransactionRepo
    {

        private PmsTransactionReportRepository _pmsTransactionReport;
        public PmsTransactionRepo()
        {
            this._pmsTransactionReport = new PmsTransactionReportRepository();
        }

        public DataTable GetTransactionDataMasterRepo()
        {
            return _pmsTransactionReport.GetTransactionDataMasterRepository();
        }
        /// <summary>
        /// The PmsTransaction argument is handed on unchanged, and any null handling is left to the
        /// data layer.
        /// </summary>
        public DataTable ProductTransactionRepo(PmsTransaction objTransaction)
        {
            return _pmsTransactionReport.ProductTransactionDataRepository(objTransaction);
        }
    }
}
