/*
 * Forwards the stock report detail query, with its PmsStockReportDTO argument, to a
 * PmsStockReportRepository created in the constructor and returns the DataTable unchanged.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsStockReportMasterRepo
    {
        private PmsStockReportRepository _pmsStockReport;

        public PmsStockReportMasterRepo()
        {
            _pmsStockReport = new PmsStockReportRepository();
        }

        public DataTable GetStockReportDetailRepo(PmsStockReportDTO objpms)
        {
            return _pmsStockReport.GetStockReportDetail(objpms);
        }
    }
}
