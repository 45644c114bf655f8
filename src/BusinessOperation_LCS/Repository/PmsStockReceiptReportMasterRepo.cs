/*
 * Forwards report and email setup requests to a PmsGeneralReportRepository created in the
 * constructor. This covers stock receipt, stock, accountability, product receipt, retention and
 * weekly pending visit-wise kit reports, plus storage areas, email setup and profile-wise user
 * names. Every method returns the data layer's DataTable unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;
namespace BusinessOperation_LCS.Repository
{
 public    class PmsStockReceiptReportMasterRepo 
    {

        private PmsGeneralReportRepository _pmsGeneralReport;
        public PmsStockReceiptReportMasterRepo()
        {
            _pmsGeneralReport = new PmsGeneralReportRepository();
        }

        public DataTable GetStockReceiptReportDetailRepo(GeneralReportDTO objpms)
        {
            return _pmsGeneralReport.GetStockReceiptReportDetail(objpms);
        }

        public DataTable GetStockReportDetailRepo(GeneralReportDTO objpms)
        {
            return _pmsGeneralReport.GetStockReportDetail(objpms);
        }

        /// <summary>
        /// Calls GetAccountabilityReportRepository. The wrapper's own name repeats Get, so search
        /// for the data-layer name when tracing.
        /// </summary>
        public DataTable GetGetAccountabilityReportRepo(GeneralReportDTO objpms)
        {
            return _pmsGeneralReport.GetAccountabilityReportRepository(objpms);
        }

        public DataTable ProductReceiptReportRepo(GeneralReportDTO ObjGeneralReportDTO)
        {
            return _pmsGeneralReport.ProductReceiptReportRepository(ObjGeneralReportDTO);
        }

        public DataTable RetentionReportRepo(GeneralReportDTO ObjGeneralReportDTO)
        {
            return _pmsGeneralReport.RetentionReportRepository(ObjGeneralReportDTO);
        }

        public DataTable GetStorageAreaDataMasterRepo()
        {
            return _pmsGeneralReport.GetStorageAreaDataMasterRepository();
        }

        /// <summary>
        /// Takes a KiTypeDTO, unlike the report methods above, which take a GeneralReportDTO.
        /// </summary>
        public DataTable Proc_WeeklyPendingVisitWiseKit(KiTypeDTO _objKitTypeDTO)
        {
            return _pmsGeneralReport.Proc_WeeklyPendingVisitWiseKit(_objKitTypeDTO);
        }
        public DataTable GetEmailSetup(EmailSetupDTO objpms)
        {
            return _pmsGeneralReport.GetEmailSetup(objpms);
        }
        public DataTable GetUserNameProfileWise(GeneralEmailDTO objpms)
        {
            return _pmsGeneralReport.GetUserNameProfileWise(objpms);
        }
        /// <summary>
        /// Email setup reads and inserts both take an EmailSetupDTO, and the insert also returns a
        /// DataTable rather than a string.
        /// </summary>
        public DataTable InsertEmailSetup(EmailSetupDTO objpms)
        {
            return _pmsGeneralReport.InsertEmailSetup(objpms);
        }
    }
}
