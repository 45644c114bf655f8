using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;
using System.Collections.Generic;

namespace BusinessOperation_LCS.Repository
{
   /// <summary>
   /// Dispense facade; methods are grouped by the screen rows they serve, as the region comments
   /// show.
   /// </summary>
   public class PmsProductDispenseMasterRepo
    {
        private PmsProductDispenseRepository _objpmsdispenseRepository;

        public PmsProductDispenseMasterRepo()
        {
            _objpmsdispenseRepository = new PmsProductDispenseRepository();

        }

        public DataTable GetNoOfPeriods(string vWorkSpaceId)
        {
            return _objpmsdispenseRepository.GetNoOfPeriodsByProjectNo(vWorkSpaceId);
        }

        /// <summary>
        /// The data layer returns a List, exposed here as IEnumerable so callers cannot rely on
        /// adding items.
        /// </summary>
        public IEnumerable<vActivity> GetActivityListRepo(string id , int iPeriod)
        {
            List<vActivity> objvActivity;
            objvActivity = _objpmsdispenseRepository.GetActivityListRepocitory(id,iPeriod);
            return objvActivity;
        }

        public DataTable GetDosingDetailRepo(string id, int iPeriod, int iNodeId)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.GetDosingDetail(id, iPeriod, iNodeId);
            return dt;
        }

        /// <summary>
        /// Dispense detail is keyed by id, period, day number and dose number, passed in that
        /// order.
        /// </summary>
        public DataTable GetDispenseDetailRepo(string id, int iPeriod, int iDayNo, int iDoseNo)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.GetDispenseDetail(id, iPeriod, iDayNo, iDoseNo);
            return dt;
        }

        public DataTable GetDetailForBarcodePrintRepo(PmsProductDispenseDTO objpms)
        {
            DataTable dt;
            dt= _objpmsdispenseRepository.GetDispenseDetailForBarcodePrint(objpms);
            return dt;
        }

        public DataTable GetProductDetailByProjectNoRepo(PmsProductDispenseDTO objpms)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.GetProductDetailByProject(objpms);
            return dt;
        }

        /// <summary>
        /// Authorization for blinded studies is its own call with its own DTO type.
        /// </summary>
        public DataTable DispenseAuthorizationforBlindedStudy(DispenseAuthorizationforBlindedStudy objDispenseAuto)
        {
            return _objpmsdispenseRepository.DispenseAuthorizationforBlindedStudy(objDispenseAuto);
        }

        /// <summary>
        /// QA approval of a dispense returns a string result, passed through unchanged.
        /// </summary>
        public string Insert_ProductDispenseQAApprove(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _objpmsdispenseRepository.Insert_ProductDispenseQAApprove(ProductReceiptSelectioNData);
        }

        // For Row 1 and dataGridBottom
        public DataTable PmsProductDuringDispense(PmsProductDispenseDTO objpms)
        {
            DataTable dt;
            dt= _objpmsdispenseRepository.PmsProductDuringDispense(objpms);
            return dt;
        }

        #region --For Row 2--

        /// <summary>
        /// Here also using the Outer barcode
        /// </summary>
        public DataTable GetInfoFromOuterBarcode(PmsProductDispenseDTO objpms)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.GetInfoFromOuterBarcode(objpms);
            return dt;
        }
        #endregion
        #region --For Row 3--
        /// <summary>
        /// Here also using the Outer barcode
        /// </summary>
        public DataTable PmsGetInfoForCombinational(PmsProductDispenseDTO objpms)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.PmsGetInfoForCombinational(objpms);
            return dt;
        } 

        

        /// <summary>
        /// Sends the whole list in one call; any empty-list handling is left to the data layer.
        /// </summary>
        public string InsertCombinationalInfo(List<combinational> objpms)
        {
            string res;
            res = _objpmsdispenseRepository.InsertCombinationalInfo(objpms);
            return res;
        }
        public DataTable CombinationalInfo(combinational objpms)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.CombinationalInfo(objpms);
            return dt;
        }
        /// <summary>
        /// Audit trail for combinational entries uses the same DTO type as the lookup above.
        /// </summary>
        public DataTable AuditTrail(combinational objpms)
        {
            DataTable dt;
            dt = _objpmsdispenseRepository.AuditTrail(objpms);
            return dt;
        }

        #endregion
    }
}
